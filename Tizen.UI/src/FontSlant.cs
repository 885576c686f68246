using System.ComponentModel;

namespace Tizen.UI
{
    /// <summary>
    /// The slant of a font style. The renderer gets the lower-cased member name, which is also the description.
    /// </summary>
    public enum FontSlant
    {
        [Description("none")]
        None = 0,
        [Description("normal")]
        Normal,
        [Description("roman")]
        Roman,
        [Description("italic")]
        Italic,
        [Description("oblique")]
        Oblique,
    }
}
