namespace Tizen.UI
{
    /// <summary>
    /// The direction children are laid out and text runs in.
    /// </summary>
    public enum LayoutDirection
    {
        LeftToRight = 0,
        RightToLeft = 1,

        /// <summary>Same as <see cref="LeftToRight"/>.</summary>
        LocaleLeft = LeftToRight,

        /// <summary>Same as <see cref="RightToLeft"/>.</summary>
        RTL = RightToLeft,
    }
}
