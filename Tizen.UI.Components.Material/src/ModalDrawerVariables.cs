/*
 * Holds the Material style values for a modal drawer as an immutable record. Default is built from
 * MaterialComponentVariables.ModalDrawerDefault on its first read, and that same instance is
 * returned on every later read.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;
public record ModalDrawerVariables : Variables
{
    static ModalDrawerVariables? s_default = null;
    public static ModalDrawerVariables Default => s_default ??= MaterialComponentVariables.ModalDrawerDefault;

    public Color BackgroundColor
    {
        get;
        init;
    }

    public Thickness DrawerPadding
    {
        get;
        init;
    }

    public float DrawerItemSpacing
    {
        get;
        init;
    }

    public CornerRadius DrawerCornerRadius
    {
        get;
        init;
    }

    public Color DrawerColor
    {
        get;
        init;
    }

    public float DrawerRatio
    {
        get;
        init;
    }
}
