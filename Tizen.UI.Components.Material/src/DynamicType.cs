namespace Tizen.UI.Components.Material;

/// <summary>
/// Enumeration of the type when adding dynamic value.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public enum DynamicType
{
    /// <summary>
    /// Indicates the color of inside the path.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    FillColor,

    /// <summary>
    /// Indicates the opacity of inside the path.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    FillOpacity,

    /// <summary>
    /// Indicates the color of the path.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    StrokeColor,

    /// <summary>
    /// Indicates the opacity of the stroke.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    StrokeOpacity,

    /// <summary>
    /// Indicates the width of the stroke.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    StrokeWidth,

    /// <summary>
    /// Indicates the anchor point of <see cref="View"/> for transformation.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TransformAnchor,

    /// <summary>
    /// Indicates the position of <see cref="View"/>.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TransformPosition,

    /// <summary>
    /// Indicates the scale factor of <see cref="View"/>.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TransformScale,

    /// <summary>
    /// Indicates the rotation angle of <see cref="View"/>,
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TransformRotation,

    /// <summary>
    /// Indicates the opacity of <see cref="View"/>.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TransformOpacity,

    /// <summary>
    /// Indicates the start position of line in path to display.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TrimStart,

    /// <summary>
    /// Indicates the end position of line in path to display.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    TrimEnd,
};
