using System.Runtime.CompilerServices;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Describes the style of the Label component.
/// </summary>
public partial record class LabelVariables : Variables
{
    /// <summary>
    /// Represents the font family used in the Label component.
    /// </summary>
    public string FontFamily { get; init; }

    /// <summary>
    /// Represents the font size value in the Label component.
    /// </summary>
    /// <remarks>
    /// The FontSize member determines the size of the font used to render text in the Label component.
    /// </remarks>
    public float FontSize { get; init; }

    /// <summary>
    /// Represents the color of the text in the Label component.
    /// </summary>
    public Color TextColor { get; init; }
}
