namespace Tizen.UI
{
    /// <summary>
    /// The edge or corner a window is resized from.
    /// </summary>
    public enum WindowResizeDirection
    {
        TopLeft = 1,
        Top = 2,
        TopRight = 3,
        Left = 4,
        Right = 5,
        BottomLeft = 6,
        Bottom = 7,
        BottomRight = 8,
    }
}
