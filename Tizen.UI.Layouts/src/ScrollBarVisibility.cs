namespace Tizen.UI.Layouts
{
    /// <summary>
    /// When a scroll bar is shown. Several names stand for the same value.
    /// </summary>
    public enum ScrollBarVisibility
    {
        /// <summary>
        /// The bar shows while scrolling and fades out a second after the last scroll.
        /// </summary>
        Auto = 0,
        Default = Auto,
        ShowWhenScrolling = Auto,
        Visible = Auto,
        /// <summary>
        /// The bar stays shown.
        /// </summary>
        Always = 1,
        /// <summary>
        /// There is no bar.
        /// </summary>
        Never = 2,
        Hide = Never,
        Hidden = Never,
    }
}
