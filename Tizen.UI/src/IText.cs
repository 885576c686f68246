namespace Tizen.UI
{
    /// <summary>
    /// A view that shows text with a colour, a size in pixels and a font family.
    /// </summary>
    public interface IText
    {
        string Text { get; set; }

        Color TextColor { get; set; }

        float FontSize { get; set; }

        string FontFamily { get; set; }
    }
}
