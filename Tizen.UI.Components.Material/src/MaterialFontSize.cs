/*
 * Resolves font size token names to floats through one lazily built table. It uses the
 * configuration's font size table if one is provided and the built-in fallback otherwise. Static
 * fields fetch every token at type initialization, and an unknown name logs an error and returns
 * 0.
 */
using System.Collections.Generic;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

public static class MaterialFontSize
{
    public static readonly float Xs4 = Get("Xs4");
    public static readonly float Xs3 = Get("Xs3");
    public static readonly float Xs2 = Get("Xs2");
    public static readonly float Xs = Get("Xs");
    public static readonly float Sm2 = Get("Sm2");
    public static readonly float Sm = Get("Sm");
    public static readonly float Md = Get("Md");
    public static readonly float Lg = Get("Lg");
    public static readonly float Lg2 = Get("Lg2");
    public static readonly float Lg3 = Get("Lg3");
    public static readonly float Xl = Get("Xl");
    public static readonly float Xl2 = Get("Xl2");
    public static readonly float Xl3 = Get("Xl3");

    private static IDictionary<string, float> _table;

    public static float Get(string tokenName)
    {
        if (_table == null)
        {
            UIConfigManager.ThrowWhenNeverConfigured("UIThemeManager");
            // A configuration table is used as is and is not merged with the fallback, so names it
            // lacks return 0.
            _table = UIConfigManager.Current.CreateFontSizeTable() ?? CreateFallback();
        }

        if (_table.TryGetValue(tokenName, out var value))
        {
            return value;
        }

        Log.Error($"Spacing name '{tokenName}' is not found in the font size table.");
        return 0;
    }

    private static Dictionary<string, float> CreateFallback()
    {
        // Fallback sizes grow with the token and pass through Spx. Xs4 and Xs3 share 18, so the
        // two smallest tokens give the same size, and the largest step jumps from Xl at 52 to Xl2
        // at 76.
        return new()
        {
            ["Xs4"] = 18f.Spx(),
            ["Xs3"] = 18f.Spx(),
            ["Xs2"] = 20f.Spx(),
            ["Xs"] = 24f.Spx(),
            ["Sm2"] = 26f.Spx(),
            ["Sm"] = 28f.Spx(),
            ["Md"] = 32f.Spx(),
            ["Lg"] = 36f.Spx(),
            ["Lg2"] = 40f.Spx(),
            ["Lg3"] = 50f.Spx(),
            ["Xl"] = 52f.Spx(),
            ["Xl2"] = 76f.Spx(),
            ["Xl3"] = 88f.Spx(),
        };
    }
}
