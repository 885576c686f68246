namespace Tizen.UI.Components.Material;

using System.Collections.Generic;
using Tizen.UI;

/// <summary>
/// This loader maps the system theme ID to one of the two built-in material palettes.
/// </summary>
public class MaterialThemeLoader : TizenThemeLoader
{
    /// <summary>
    /// Loads a color corresponding to theme and returns it
    /// </summary>
    /// <returns> A color corresponding to theme </returns>
    public override IDictionary<string, Color> LoadColorTable()
    {
        // TizenThemeLoader has stored the Theme ID.
        if (!string.IsNullOrEmpty(CurrentThemeId))
        {
            // The match is a lowercase substring test, so "Dark", "my_DARK_theme" and similar IDs
            // all pick the dark table. Any other non-empty ID gets the light table.
            if (CurrentThemeId.ToLower().Contains("dark"))
            {
                return MaterialColor.DefaultDarkColorTable;
            }
            else
            {
                return MaterialColor.DefaultLightColorTable;
            }
        }
        else
        {
            // A null or empty theme ID falls back to the light palette.
            return MaterialColor.DefaultLightColorTable;
        }

    }
}
