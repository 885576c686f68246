/*
 * Describes the look of a page-indicator dot and offers three shared presets: Default, Home and
 * Plus. Each preset is created on its first access and kept in its own static field, so later
 * reads return the same record.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;
public record PageIndicatorDotVariables : Variables, IClickableVariables
{
    static PageIndicatorDotVariables? s_default = null;
    public static PageIndicatorDotVariables Default => s_default ??= MaterialComponentVariables.PageIndicatorDot;
    static PageIndicatorDotVariables? s_home = null;
    /// <summary>
    /// MaterialComponentVariables.Current must be set before the first read, because the
    /// null-forgiving operator lets a null Current throw here.
    /// </summary>
    public static PageIndicatorDotVariables Home => s_home ??= MaterialComponentVariables.Current!.CreatePageIndicatorHome();
    static PageIndicatorDotVariables? s_plus = null;
    public static PageIndicatorDotVariables Plus => s_plus ??= MaterialComponentVariables.Current!.CreatePageIndicatorPlus();

    public UIAttachable? TouchEffect
    {
        get;
        init;
    }

    public Thickness Padding
    {
        get;
        init;
    }

    public float IconWidth
    {
        get;
        init;
    }

    public float IconHeight
    {
        get;
        init;
    }

    public Color IconColor
    {
        get;
        init;
    }

    public Color SelectedIconColor
    {
        get;
        init;
    }

    public string? IconResourceUrl
    {
        get;
        init;
    }
}
