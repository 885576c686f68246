namespace Tizen.UI.Components;

/// <summary>
/// Holds the configuration of the application. Init must run before any component is made.
/// </summary>
public static class UIConfigManager
{
    public static UIConfig Current { get; private set; }

    /// <summary>
    /// Stores the configuration, from which UIVariables.Current is made again on its next read,
    /// installs its theme loader and builds the colour token table from its colours and the
    /// theme's.
    /// </summary>
    public static void Init(UIConfig config)
    {
        Current = config ?? throw new ArgumentNullException(nameof(config));
        UIVariables.Reset();

        if (config.CreateThemeLoader() is { } themeLoader)
        {
            UIThemeManager.CurrentThemeLoader = themeLoader;
        }
        TokenManager.SetTable(TokenType.Color, new ThemeColorTable(config.CreateColorTable() ?? new Dictionary<string, Color>()));
    }

    /// <summary>
    /// Throws when Init has never run; who names the caller in the message.
    /// </summary>
    public static void ThrowWhenNeverConfigured(string who)
    {
        if (Current is null)
        {
            throw new InvalidOperationException($"{who} is used before UIConfigManager.Init is called.");
        }
    }
}
