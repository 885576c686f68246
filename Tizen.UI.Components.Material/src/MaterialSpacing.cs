/*
 * Maps spacing token names to float values. Type initialization fills the public fields in
 * declaration order by calling Get. The first call builds the shared table from the current UI
 * configuration, or from built-in values when the configuration supplies none, and later calls
 * reuse it. Unknown names log an error and yield 0, so a misspelled token produces no gap rather
 * than an exception.
 */
using System.Collections.Generic;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

public static class MaterialSpacing
{
    public static readonly float None = Get("None");
    public static readonly float Xs10 = Get("Xs10");
    public static readonly float Xs20 = Get("Xs20");
    public static readonly float Xs30 = Get("Xs30");
    public static readonly float Xs40 = Get("Xs40");
    public static readonly float Sm50 = Get("Sm50");
    public static readonly float Sm60 = Get("Sm60");
    public static readonly float Sm70 = Get("Sm70");
    public static readonly float Sm80 = Get("Sm80");
    public static readonly float Sm90 = Get("Sm90");
    public static readonly float Md100 = Get("Md100");
    public static readonly float Md200 = Get("Md200");
    public static readonly float Md300 = Get("Md300");
    public static readonly float Md400 = Get("Md400");
    public static readonly float Md500 = Get("Md500");
    public static readonly float Lg600 = Get("Lg600");
    public static readonly float Lg700 = Get("Lg700");
    public static readonly float Lg800 = Get("Lg800");
    public static readonly float Lg900 = Get("Lg900");
    public static readonly float Lg1000 = Get("Lg1000");
    public static readonly float Xl1100 = Get("Xl1100");
    public static readonly float Xl1200 = Get("Xl1200");
    public static readonly float Xl1300 = Get("Xl1300");
    public static readonly float Xl1400 = Get("Xl1400");

    private static IDictionary<string, float> _table;

    public static float Get(string tokenName)
    {
        if (_table == null)
        {
            // The configuration check runs only while the table is unbuilt. If it throws during
            // static initialization, the runtime raises a TypeInitializationException and the type
            // stays unusable from then on.
            UIConfigManager.ThrowWhenNeverConfigured("UIThemeManager");
            _table = UIConfigManager.Current.CreateSpacingTable() ?? CreateFallback();
        }

        // A configuration table is not merged with the fallback, so any name it lacks returns 0.
        if (_table.TryGetValue(tokenName, out var value))
        {
            return value;
        }

        Log.Error($"Spacing name '{tokenName}' is not found in spacing table.");
        return 0;
    }

    private static Dictionary<string, float> CreateFallback()
    {
        // None is 0 with no scaling; the others pass through Spx. They go in steps of 2 through
        // Md100 (20), then steps of 4 through Lg800 (48), then steps of 8 up to Xl1400 (96).
        return new()
        {
            ["None"] = 0,
            ["Xs10"] = 2f.Spx(),
            ["Xs20"] = 4f.Spx(),
            ["Xs30"] = 6f.Spx(),
            ["Xs40"] = 8f.Spx(),
            ["Sm50"] = 10f.Spx(),
            ["Sm60"] = 12f.Spx(),
            ["Sm70"] = 14f.Spx(),
            ["Sm80"] = 16f.Spx(),
            ["Sm90"] = 18f.Spx(),
            ["Md100"] = 20f.Spx(),
            ["Md200"] = 24f.Spx(),
            ["Md300"] = 28f.Spx(),
            ["Md400"] = 32f.Spx(),
            ["Md500"] = 36f.Spx(),
            ["Lg600"] = 40f.Spx(),
            ["Lg700"] = 44f.Spx(),
            ["Lg800"] = 48f.Spx(),
            ["Lg900"] = 56f.Spx(),
            ["Lg1000"] = 64f.Spx(),
            ["Xl1100"] = 72f.Spx(),
            ["Xl1200"] = 80f.Spx(),
            ["Xl1300"] = 88f.Spx(),
            ["Xl1400"] = 96f.Spx(),
        };
    }
}
