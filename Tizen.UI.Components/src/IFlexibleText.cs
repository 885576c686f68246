namespace Tizen.UI.Components;

/// <summary>
/// Represents interface of flexible text
/// </summary>
public interface IFlexibleText
{
    /// <summary>
    /// Gets or sets enables to automatically change fontsize based on view size.
    /// </summary>
    AutoFontSize AutoFontSize { get; set; }

    /// <summary>
    /// Gets or sets the ellipsis setting of Text.
    /// </summary>
    TextOverflow TextOverflow { get; set; }

    /// <summary>
    /// Gets or sets the font size.
    /// </summary>
    float FontSize { get; set; }
}
