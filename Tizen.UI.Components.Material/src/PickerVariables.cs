/*
 * Holds Material text styling for picker items, with one font family for the centered item and
 * another for the other items; Default is cached after its first read.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;
public record PickerVariables : Variables
{
    static PickerVariables? s_default = null;
    public static PickerVariables Default => s_default ??= MaterialComponentVariables.PickerDefault;

    public Color ItemTextColor
    {
        get;
        init;
    }

    public string? ItemFontFamily
    {
        get;
        init;
    }

    public string? CenterItemFontFamily
    {
        get;
        init;
    }
}
