namespace Tizen.UI
{
    /// <summary>
    /// An element whose font size follows the system font scale (see SystemFontSizeManager).
    /// </summary>
    public interface IFontSizeScale
    {
        float FontSizeScale { get; set; }
    }
}
