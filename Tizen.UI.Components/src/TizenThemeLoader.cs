namespace Tizen.UI.Components;

/// <summary>
/// Base theme loader: it keeps the id of the platform theme for subclasses that map it to a
/// palette, and supplies an empty colour table itself. The platform reports no theme here, so
/// the id stays empty.
/// </summary>
public class TizenThemeLoader : IThemeLoader
{
    public string CurrentThemeId { get; protected set; } = string.Empty;

    public virtual IDictionary<string, Color> LoadColorTable()
    {
        return new Dictionary<string, Color>();
    }
}
