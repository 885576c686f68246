namespace Tizen.UI.Layouts
{
    /// <summary>
    /// The axes a scrollable view scrolls along. Vertical (0) is the default.
    /// </summary>
    public enum ScrollDirection
    {
        Vertical = 0,
        Horizontal = 1,
        Both = 2,
        Down = Vertical,
        Right = Horizontal,
    }
}
