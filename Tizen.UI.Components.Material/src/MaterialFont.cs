/*
 * Resolves font family token names to family name strings. The table is built once, from the
 * configuration or a two-entry fallback, and the public fields are filled at type initialization.
 */
using System.Collections.Generic;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

public static class MaterialFont
{
    public static readonly string Normal400 = Get("Normal400");
    public static readonly string Normal600 = Get("Normal600");

    private static IDictionary<string, string> _table;

    public static string Get(string tokenName)
    {
        if (_table == null)
        {
            UIConfigManager.ThrowWhenNeverConfigured("UIThemeManager");
            _table = UIConfigManager.Current.CreateFontTable() ?? CreateFallback();
        }

        if (_table.TryGetValue(tokenName, out var value))
        {
            return value;
        }

        // Unlike the numeric token classes, a miss returns null, so callers must handle a null
        // family.
        Log.Error($"Spacing name '{tokenName}' is not found in the font table.");
        return null;
    }

    private static Dictionary<string, string> CreateFallback()
    {
        return new()
        {
            ["Normal400"] = "Roboto-Regular",
            ["Normal600"] = "Roboto-SemiBold"
        };
    }
}
