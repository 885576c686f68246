/*
 * Holds the Material style values for a circular progress indicator, including its default size
 * and the image for its indeterminate state; Default is cached after its first read.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;
public record ProgressCircleVariables : Variables
{
    static ProgressCircleVariables? s_default = null;
    public static ProgressCircleVariables Default => s_default ??= MaterialComponentVariables.ProgressCircleDefault;

    public Thickness Padding
    {
        get;
        init;
    }

    public Color TrackColor
    {
        get;
        init;
    }

    public Color TrailColor
    {
        get;
        init;
    }

    public float TrackThickness
    {
        get;
        init;
    }

    public float DefaultWidth
    {
        get;
        init;
    }

    public float DefaultHeight
    {
        get;
        init;
    }

    /// <summary>
    /// Unlike the other properties, this one is read and written through the base class's keyed
    /// accessors, using the property name as the key and null as the fallback.
    /// </summary>
    public string? IndeterminateImageUrl
    {
        get => GetNullable<string>(nameof(IndeterminateImageUrl), null);
        init => SetNullable(nameof(IndeterminateImageUrl), value);
    }
}
