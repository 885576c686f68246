/*
 * Looks up named border widths in a table that is built on the first lookup and then cached. The
 * table comes from the configured UIConfig, or from a built-in fallback. Three of its entries are
 * copied into static fields when the type initializes.
 */
namespace Tizen.UI.Components.Material;

using System.Collections.Generic;
using Tizen.UI;

public static class MaterialBorder
{
    private static IDictionary<string, float> _table = null;

    private static IDictionary<string, float> Table
    {
        get
        {
            if (_table == null)
            {
                UIConfigManager.ThrowWhenNeverConfigured("UIThemeManager");
                // The configuration is checked through UIConfigManager before its table is read.
                // If the config returns a null table, the built-in fallback with Lg, Md and Sm is
                // used instead.
                _table = UIConfigManager.Current.CreateBorderTable() ?? CreateFallback();
            }

            return _table;
        }
    }

    public static float Get(string tokenName)
    {
        if (!Table.TryGetValue(tokenName, out var value))
        {
            Log.Error($"Spacing name '{tokenName}' is not found in the border table.");
            return 0.0f;
        }

        return value;
    }

    private static Dictionary<string, float> CreateFallback()
    {
        return new Dictionary<string, float>
        {
            ["Lg"] = (float)8f.Spx(),
            ["Md"] = (float)2f.Spx(),
            ["Sm"] = (float)1f.Spx(),
        };
    }

    /// <summary>
    /// Each of these fields holds the value Get returned once, during type initialization. An
    /// unknown key would leave its field at 0.
    /// </summary>
    public static readonly float Sm = Get("Sm");
    public static readonly float Md = Get("Md");
    public static readonly float Lg = Get("Lg");
}
