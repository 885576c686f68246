using System.ComponentModel;

namespace Tizen.UI
{
    /// <summary>
    /// The width of a font style. The renderer gets the camel-cased member name, which is also the description.
    /// </summary>
    public enum FontWidth
    {
        [Description("none")]
        None = 0,
        [Description("ultraCondensed")]
        UltraCondensed,
        [Description("extraCondensed")]
        ExtraCondensed,
        [Description("condensed")]
        Condensed,
        [Description("semiCondensed")]
        SemiCondensed,
        [Description("normal")]
        Normal,
        [Description("semiExpanded")]
        SemiExpanded,
        [Description("expanded")]
        Expanded,
        [Description("extraExpanded")]
        ExtraExpanded,
        [Description("ultraExpanded")]
        UltraExpanded,
    }
}
