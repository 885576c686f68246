namespace Tizen.UI
{
    /// <summary>
    /// The line style of a text underline.
    /// </summary>
    public enum UnderlineStyle
    {
        Solid = 0,
        Dashed = 1,
        Double = 2,
    }
}
