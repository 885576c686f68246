namespace Tizen.UI.Components;

/// <summary>
/// Represents interface of decoratable of text
/// </summary>
public interface IDecoratableText
{
    /// <summary>
    /// Gets or sets the underline of the label.
    /// </summary>
    Underline? Underline
    {
        // Each decoration is nullable and is set independently of the others on this interface.
        get; set;
    }

    /// <summary>
    /// Gets or sets the outline of the label.
    /// </summary>
    Outline? Outline
    {
        get; set;
    }

    /// <summary>
    /// Gets or sets the line through of the label.
    /// </summary>
    Strikethrough? Strikethrough
    {
        get; set;
    }

    /// <summary>
    /// Gets or sets the shadow of the text.
    /// </summary>
    TextShadow? TextShadow
    {
        get; set;
    }
}
