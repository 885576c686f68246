namespace Tizen.UI.Components;

/// <summary>
/// The configuration an application gives to <see cref="UIConfigManager.Init"/>: component
/// variables, theme, token tables and key handling. Every Create method may return null to keep
/// the defaults.
/// </summary>
public class UIConfig
{
    /// <summary>
    /// Gets the test that tells whether a key executes the focused control. By default Return
    /// and the keypad Enter do.
    /// </summary>
    public Func<string, bool> IsExecutionKey { get; protected set; } = keyName => keyName == "Return" || keyName == "KP_Enter";

    /// <summary>
    /// Gets the number of presses of a held execution key, repeats included, that make a long
    /// press.
    /// </summary>
    public int LongPressKeyCount { get; protected set; } = 3;

    public virtual UIVariables CreateVariables() => null;

    public virtual IThemeLoader CreateThemeLoader() => null;

    public virtual IDictionary<string, Color> CreateColorTable() => null;

    public virtual IDictionary<string, CornerRadius> CreateCornerTable() => null;

    public virtual IDictionary<string, float> CreateSpacingTable() => null;

    public virtual IDictionary<string, float> CreateBorderTable() => null;

    public virtual IDictionary<string, string> CreateFontTable() => null;

    public virtual IDictionary<string, float> CreateFontSizeTable() => null;
}
