namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Where a scrolled-to item ends up in the view port.
    /// </summary>
    public enum ScrollToPosition
    {
        /// <summary>
        /// Scrolls only as far as needed to show the whole item.
        /// </summary>
        MakeVisible,
        Start,
        Center,
        End,
        /// <summary>
        /// Centres the item on the screen rather than in the view port.
        /// </summary>
        CenterInScreen,
        /// <summary>
        /// Scrolls to whichever of Start and End is closer.
        /// </summary>
        Nearest,
    }
}
