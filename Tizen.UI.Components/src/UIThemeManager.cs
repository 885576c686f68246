namespace Tizen.UI.Components;

/// <summary>
/// Holds the theme loader of the configuration and announces theme changes.
/// </summary>
public static class UIThemeManager
{
    private static IThemeLoader s_currentThemeLoader;

    /// <summary>
    /// Gets or sets the current loader. Setting a different loader raises ThemeChanged, and the
    /// colour table reloads from it.
    /// </summary>
    public static IThemeLoader CurrentThemeLoader
    {
        get => s_currentThemeLoader ??= new TizenThemeLoader();
        set
        {
            if (s_currentThemeLoader == value)
            {
                return;
            }
            s_currentThemeLoader = value;
            ThemeChanged?.Invoke(null, EventArgs.Empty);
        }
    }

    public static event EventHandler ThemeChanged;
}
