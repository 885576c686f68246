/*
 * Holds the Material style values for a linear progress bar: padding, track thickness, and the
 * track, trail and divider colors. Default is fetched once and then reused.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;
public record ProgressBarVariables : Variables
{
    static ProgressBarVariables? s_default = null;
    public static ProgressBarVariables Default => s_default ??= MaterialComponentVariables.ProgressBarDefault;

    public Thickness Padding
    {
        get;
        init;
    }

    public float TrackThickness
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

    public Color DividerColor
    {
        get;
        init;
    }
}
