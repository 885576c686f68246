/*
 * Holds the spacing between the items of a page indicator, with a Default preset that is cached
 * after its first read.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;
public record PageIndicatorVariables : Variables
{
    static PageIndicatorVariables? s_default = null;
    public static PageIndicatorVariables Default => s_default ??= MaterialComponentVariables.PageIndicator;

    public float Spacing
    {
        get;
        init;
    }
}
