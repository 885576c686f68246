using System.ComponentModel;

namespace Tizen.UI
{
    /// <summary>
    /// The weight of a font style. The renderer gets the camel-cased member name, which is also the description.
    /// </summary>
    public enum FontWeight
    {
        [Description("none")]
        None = 0,
        [Description("thin")]
        Thin,
        [Description("ultraLight")]
        UltraLight,
        [Description("extraLight")]
        ExtraLight,
        [Description("light")]
        Light,
        [Description("demiLight")]
        DemiLight,
        [Description("semiLight")]
        SemiLight,
        [Description("book")]
        Book,
        [Description("normal")]
        Normal,
        [Description("regular")]
        Regular,
        [Description("medium")]
        Medium,
        [Description("demiBold")]
        DemiBold,
        [Description("semiBold")]
        SemiBold,
        [Description("bold")]
        Bold,
        [Description("ultraBold")]
        UltraBold,
        [Description("extraBold")]
        ExtraBold,
        [Description("black")]
        Black,
        [Description("heavy")]
        Heavy,
        [Description("extraBlack")]
        ExtraBlack,
    }
}
