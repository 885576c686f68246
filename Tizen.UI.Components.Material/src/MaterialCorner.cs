/*
 * Resolves corner radius token names to CornerRadius values. The table is built once, on the first
 * lookup, from the configuration or, if that returns null, from the fallback. Type initialization
 * looks up each public token, and unknown names log an error and return CornerRadius.Zero.
 */
using System.Collections.Generic;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

public static class MaterialCorner
{
    public static readonly CornerRadius Full = Get("Full");
    public static readonly CornerRadius Xs2 = Get("Xs2");
    public static readonly CornerRadius Xs = Get("Xs");
    public static readonly CornerRadius Sm2 = Get("Sm2");
    public static readonly CornerRadius Sm = Get("Sm");
    public static readonly CornerRadius Md = Get("Md");
    public static readonly CornerRadius Lg = Get("Lg");
    public static readonly CornerRadius Xl = Get("Xl");

    private static IDictionary<string, CornerRadius> _table;

    public static CornerRadius Get(string tokenName)
    {
        if (_table == null)
        {
            // Runs only while the table is unbuilt. If it throws during static initialization, the
            // runtime raises a TypeInitializationException and the type stays unusable.
            UIConfigManager.ThrowWhenNeverConfigured("UIThemeManager");
            _table = UIConfigManager.Current.CreateCornerTable() ?? CreateFallback();
        }

        if (_table.TryGetValue(tokenName, out var value))
        {
            return value;
        }

        Log.Error($"Spacing name '{tokenName}' is not found in the border table.");
        return CornerRadius.Zero;
    }

    private static Dictionary<string, CornerRadius> CreateFallback()
    {
        // Full uses 0.5 with no Spx scaling, unlike every other entry; the rest run from 8 to 44
        // before scaling.
        return new()
        {
            ["Full"] = new(0.5f),
            ["Xs2"] = new(8f.Spx()),
            ["Xs"] = new(16f.Spx()),
            ["Sm2"] = new(20f.Spx()),
            ["Sm"] = new(24f.Spx()),
            ["Md"] = new(28f.Spx()),
            ["Lg"] = new(36f.Spx()),
            ["Xl"] = new(44f.Spx()),
        };
    }
}
