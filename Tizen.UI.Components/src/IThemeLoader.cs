namespace Tizen.UI.Components;

/// <summary>
/// Supplies the colour table of the current theme.
/// </summary>
public interface IThemeLoader
{
    IDictionary<string, Color> LoadColorTable();
}
