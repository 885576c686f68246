using System.Runtime.CompilerServices;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Describes the style of the InputText component.
/// </summary>
public partial record class InputTextVariables : Variables
{
    /// <summary>
    /// Represents the font family used in the InputText component.
    /// </summary>
    public string FontFamily { get; init; }

    /// <summary>
    /// Represents the font size value in the InputText component.
    /// </summary>
    /// <remarks>
    /// The FontSize member determines the size of the font used to render text in the InputText component.
    /// </remarks>
    public float FontSize { get; init; }

    /// <summary>
    /// Represents the color of the text in the InputText component.
    /// </summary>
    public Color TextColor { get; init; }

    /// <summary>
    /// Represents the placeholder color in the InputText component.
    /// </summary>
    public Color PlaceholderColor { get; init; }
}
