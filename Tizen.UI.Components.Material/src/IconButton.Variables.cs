using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Describes the style of the IconButton component.
/// </summary>
public partial record class IconButtonVariables : Variables, IClickableVariables
{
    /// <summary>
    /// Represents the touch effect used in the IconButton component.
    /// </summary>
    /// <value>
    /// This member is used to specify the touch effect for the IconButton component.
    /// </value>
    public UIAttachable TouchEffect { get; init; }

    /// <summary>
    /// Represents the corner radius of the IconButton component.
    /// </summary>
    public CornerRadius CornerRadius { get; init; }

    /// <summary>
    /// Represents the padding of the IconButton component.
    /// </summary>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Represents the background color of the IconButton component.
    /// </summary>
    public Color BackgroundColor { get; init; }

    /// <summary>
    /// Represents the default width of the IconButton component.
    /// </summary>
    /// <value>
    /// The `DefaultWidth` member is of type `float`.
    /// </value>
    public float DefaultWidth
    {
        // Kept by name through GetNullable rather than a backing field, with 0f passed as the
        // fallback for a read before any value is set.
        get => GetNullable(nameof(DefaultWidth), 0f);
        // This key must match the getter's; nameof keeps the two in step if the property is
        // renamed.
        init => SetNullable(nameof(DefaultWidth), value);
    }

    /// <summary>
    /// Represents the default height of the IconButton component.
    /// </summary>
    /// <value>
    /// The `DefaultHeight` member is of type `float`.
    /// </value>
    public float DefaultHeight
    {
        // Same pattern as DefaultWidth: the nameof key ties this getter to its init, with 0f as
        // the fallback.
        get => GetNullable(nameof(DefaultHeight), 0f);
        init => SetNullable(nameof(DefaultHeight), value);
    }

    /// <summary>
    /// Represents the amount of blur applied to the background of an IconButton.
    /// </summary>
    public float BackgroundBlur
    {
        // Stored by name like the sizes above, with 0f as the fallback when no blur was given.
        get => GetNullable(nameof(BackgroundBlur), 0f);
        init => SetNullable(nameof(BackgroundBlur), value);
    }

    /// <summary>
    /// Represents the width of an icon used in an IconButton.
    /// </summary>
    /// <remarks>
    /// This property specifies the width of the icon. It determines the size of the icon within an IconButton.
    /// </remarks>
    public float IconWidth { get; init; }

    /// <summary>
    /// Represents the height of the icon in an IconButton.
    /// </summary>
    public float IconHeight { get; init; }

    /// <summary>
    /// Represents the corner radius of the icon in an IconButton.
    /// </summary>
    public CornerRadius IconCornerRadius { get; init; }

    /// <summary>
    /// Represents the color of the icon in an IconButton, with multiplied color.
    /// </summary>
    public Color IconMultipliedColor { get; init; }

    /// <summary>
    /// Represents the collection of shadows applied to the underlying IconButton component.
    /// </summary>
    public IEnumerable<Shadow> UnderShadows { get; init; }

    /// <summary>
    /// Represents the edge insets for the IconButton component.
    /// </summary>
    /// <value>
    /// The TouchEdgeInsets property holds the edge insets of the icon button's touch area.
    /// By default, no insets are applied.
    /// </value>
    public Thickness TouchEdgeInsets
    {
        // A new all-zero Thickness is built on every read, because call arguments are evaluated
        // before GetNullable runs.
        get => GetNullable(nameof(TouchEdgeInsets), new Thickness(0, 0, 0, 0));
        init => SetNullable(nameof(TouchEdgeInsets), value);
    }

    /// <summary>
    /// Represents the URL of the icon resource used in an IconButton.
    /// </summary>
    /// <remarks>
    /// This member is a string that holds the URL of the icon resource.
    /// </remarks>
    public string IconResourceUrl { get; init; }
}
