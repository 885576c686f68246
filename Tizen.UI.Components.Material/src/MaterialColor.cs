/*
 * Serves named theme colors to Material components. Two properties build the light and dark
 * palettes as fresh dictionaries, and MaterialThemeLoader picks between them by theme id. Get
 * makes sure the shared TokenManager color table holds a palette, pushing the light one on the
 * first call if the Primary key is missing, and then asks Color.Token for the name. Update writes
 * entries into that same shared table. The static fields at the end each call Get once during type
 * initialization.
 */
namespace Tizen.UI.Components.Material;

using System;
using System.Collections.Generic;
using Tizen.UI;

public static class MaterialColor
{
    /// <summary>
    /// This flag is declared above the color fields, so its false initializer runs before their Get
    /// calls. Placed below them, it would run afterwards and reset the flag to false, and the check
    /// would repeat on the next call. Once true it is never reset.
    /// </summary>
    private static bool _initialized = false;
    /// <summary>
    /// Builds a new dictionary on every read, so a caller may change the returned instance without
    /// affecting later reads, at the cost of allocating the whole table each time. CreateFallback
    /// takes it, and MaterialThemeLoader returns it whenever the theme id is null, empty or lacks
    /// "dark". Many entries with a second argument below 1 reuse another entry's first argument,
    /// e.g. TextHighlight reuses Primary's 0x6750A4 with 0.22f.
    /// </summary>
    public static Dictionary<string, Color> DefaultLightColorTable => new Dictionary<string, Color>
    {
        ["Primary"] = new Color(0x6750A4u, 1f),
        ["PrimaryHigh"] = new Color(0x5142B0u, 1f),
        ["OnPrimary"] = new Color(0xFFFFFFu, 1f),
        ["PrimaryContainer"] = new Color(0xEADDFFu, 1f),
        ["OnPrimaryContainer"] = new Color(0x21005Du, 1f),
        ["Secondary"] = new Color(0x625B71u, 1f),
        ["OnSecondary"] = new Color(0xFFFFFFu, 1f),
        ["SecondaryContainer"] = new Color(0xE8DEF8u, 1f),
        ["OnSecondaryContainer"] = new Color(0x1D192Bu, 1f),
        ["Tertiary"] = new Color(0x7D5260u, 1f),
        ["OnTertiary"] = new Color(0xFFFFFFu, 1f),
        ["TertiaryContainer"] = new Color(0xFFD8E4u, 1f),
        ["OnTertiaryContainer"] = new Color(0x31111Du, 1f),
        ["Error"] = new Color(0xBA1A1Au, 1f),
        ["OnError"] = new Color(0xFFFFFFu, 1f),
        ["ErrorContainer"] = new Color(0xFFDAD6u, 1f),
        ["OnErrorContainer"] = new Color(0x410002u, 1f),
        ["Background"] = new Color(0xFFFBFEu, 1f),
        ["OnBackground"] = new Color(0x1C1B1Fu, 1f),
        ["Surface"] = new Color(0xFFFBFEu, 1f),
        ["OnSurface"] = new Color(0x1C1B1Fu, 1f),
        ["SurfaceVariant"] = new Color(0xE7E0ECu, 1f),
        ["OnSurfaceVariant"] = new Color(0x49454Fu, 1f),
        ["Outline"] = new Color(0x79747Eu, 1f),
        ["OutlineVariant"] = new Color(0xCAC4D0u, 1f),
        ["Shadow"] = new Color(0x000000u, 1f),
        ["Scrim"] = new Color(0x000000u, 1f),
        ["InverseSurface"] = new Color(0x313033u, 1f),
        ["InverseOnSurface"] = new Color(0xF4EFF4u, 1f),
        ["InversePrimary"] = new Color(0xD0BCFFu, 1f),
        ["SurfaceDim"] = new Color(0xDED8E1u, 1f),
        ["SurfaceBright"] = new Color(0xFFFBFEu, 1f),
        ["SurfaceContainerLowest"] = new Color(0xFFFFFFu, 1f),
        ["SurfaceContainerLow"] = new Color(0xF7F2FAu, 1f),
        ["SurfaceContainer"] = new Color(0xF1EDF7u, 1f),
        ["SurfaceContainerHigh"] = new Color(0xECE6F0u, 1f),
        ["SurfaceContainerHighest"] = new Color(0xE6E0E9u, 1f),
        ["Red"] = new Color(0xB3261Eu, 1f),
        ["RedBright"] = new Color(0xEF9A9Au, 1f),
        ["Green"] = new Color(0x146C2Eu, 1f),
        ["GreenBright"] = new Color(0x81C784u, 1f),
        ["OrangeBright"] = new Color(0xFFAB91u, 1f),
        ["Orange"] = new Color(0xE65100u, 1f),
        ["BackgroundVariant"] = new Color(0xF7F2FAu, 1f),
        ["SurfaceBrightest"] = new Color(0xFFFFFFu, 1f),
        ["SurfaceFixed"] = new Color(0x49454Fu, 1f),
        ["SurfaceFixedVariant"] = new Color(0x1C1B1Fu, 1f),
        ["SurfaceContainerHighestTranslucent"] = new Color(0xE6E0E9u, 0.9f),
        ["SurfaceContainerHigher"] = new Color(0xD0BCFFu, 1f),
        ["SurfaceContainerHigherTranslucent"] = new Color(0xD0BCFFu, 0.9f),
        ["SurfaceContainerSemi"] = new Color(0xE7E0ECu, 1f),
        ["SurfaceContainerFixed"] = new Color(0xFFFFFFu, 1f),
        ["SurfaceContainerFixedTranslucent"] = new Color(0xFFFFFFu, 0.5f),
        ["SurfaceContainerFixedVariant"] = new Color(0x1C1B1Fu, 1f),
        ["InverseSurfaceContainer"] = new Color(0x010102u, 1f),
        ["SurfaceContainerTranslucent"] = new Color(0xFFFFFFu, 0.6f),
        ["SurfaceContainerTranslucentLow"] = new Color(0xFFFFFFu, 0.6f),
        ["SurfaceContainerTranslucentSemi"] = new Color(0xFFFFFFu, 0.35f),
        ["ToneOnTone"] = new Color(0x1C1B1Fu, 0.05f),
        ["ToneOnToneHigh"] = new Color(0x1C1B1Fu, 0.1f),
        ["OnSurfaceContainerHighest"] = new Color(0x1C1B1Fu, 1f),
        ["OnSurfaceContainerHigher"] = new Color(0x49454Fu, 1f),
        ["OnSurfaceContainerLow"] = new Color(0x79747Eu, 1f),
        ["OnSurfaceContainerLowest"] = new Color(0xCAC4D0u, 1f),
        ["OnSurfaceContainerFixed"] = new Color(0xFFFFFFu, 1f),
        ["OnSurfaceContainerFixedInverse"] = new Color(0x1C1B1Fu, 1f),
        ["OnSurfaceContainerFixedVariant"] = new Color(0x1C1B1Fu, 1f),
        ["OnSurfaceContainerFixedVariantBright"] = new Color(0xFFFFFFu, 1f),
        ["OnSurfaceContainerSemi"] = new Color(0x1C1B1Fu, 1f),
        ["InverseOnSurfaceContainer"] = new Color(0xF4EFF4u, 1f),
        ["OutlineHighest"] = new Color(0x49454Fu, 1f),
        ["OutlineHigh"] = new Color(0x79747Eu, 1f),
        ["OutlineLow"] = new Color(0xCAC4D0u, 1f),
        ["OutlineLowest"] = new Color(0xFFFFFFu, 0.35f),
        ["OutlineFixed"] = new Color(0x000000u, 0.1f),
        ["OutlineACCHigh"] = new Color(0x79747Eu, 0.15f),
        ["OutlineACC"] = new Color(0xFFFFFFu, 0.0f),
        ["OutlineACCLow"] = new Color(0xFFFFFFu, 0.0f),
        ["OutlineACCTranslucent"] = new Color(0xF7F2FAu, 0.05f),
        ["BackgroundApp"] = new Color(0xFFFFFFu, 1f),
        ["SelectedOnBackground"] = new Color(0x000000u, 0.05f),
        ["SelectedOnSurface"] = new Color(0x000000u, 0.1f),
        ["SelectedOnSurfaceVariant"] = new Color(0x000000u, 0.05f),
        ["PressedOnSurfaceVariant"] = new Color(0x000000u, 0.16f),
        ["PressedOnColor"] = new Color(0x000000u, 0.1f),
        ["PressedOnSurface"] = new Color(0x000000u, 0.1f),
        ["ScrimOnBlurSmallScreen"] = new Color(0x000000u, 0.25f),
        ["ScrimHelpOverlay"] = new Color(0x49454Fu, 0.75f),
        ["ScrimDefault"] = new Color(0x000000u, 0.4f),
        ["TextHighlight"] = new Color(0x6750A4u, 0.22f),
        ["ShadowDefault"] = new Color(0x000000u, 0.10f),
        ["ShadowVariant"] = new Color(0x000000u, 0.05f),
        ["BlurSurface"] = new Color(0xFCFCFFu, 0.8f),
        ["BlurLightUltraThin"] = new Color(0x262626u, 0.2f)
    };

    /// <summary>
    /// Lists the same keys, in the same order, as the light table, so switching palettes changes
    /// values without dropping names. MaterialThemeLoader returns it only when the lowercased theme
    /// id contains "dark": an id "Some-Dark" matches, while "Default" does not. Some entries swap
    /// between the tables: light Primary and dark InversePrimary share 0x6750A4, and dark Primary
    /// and light InversePrimary share 0xD0BCFF.
    /// </summary>
    public static Dictionary<string, Color> DefaultDarkColorTable => new Dictionary<string, Color>
    {
        ["Primary"] = new Color(0xD0BCFFu, 1f),
        ["PrimaryHigh"] = new Color(0xE6DDFFu, 1f),
        ["OnPrimary"] = new Color(0x381E72u, 1f),
        ["PrimaryContainer"] = new Color(0x4F378Bu, 1f),
        ["OnPrimaryContainer"] = new Color(0xEADDFFu, 1f),
        ["Secondary"] = new Color(0xCCC2DCu, 1f),
        ["OnSecondary"] = new Color(0x332D41u, 1f),
        ["SecondaryContainer"] = new Color(0x4A4458u, 1f),
        ["OnSecondaryContainer"] = new Color(0xE8DEF8u, 1f),
        ["Tertiary"] = new Color(0xEFB8C8u, 1f),
        ["OnTertiary"] = new Color(0x492532u, 1f),
        ["TertiaryContainer"] = new Color(0x633B48u, 1f),
        ["OnTertiaryContainer"] = new Color(0xFFD8E4u, 1f),
        ["Error"] = new Color(0xFFB4ABu, 1f),
        ["OnError"] = new Color(0x690005u, 1f),
        ["ErrorContainer"] = new Color(0x93000Au, 1f),
        ["OnErrorContainer"] = new Color(0xFFDAD6u, 1f),
        ["Background"] = new Color(0x1C1B1Fu, 1f),
        ["OnBackground"] = new Color(0xE6E1E5u, 1f),
        ["Surface"] = new Color(0x1C1B1Fu, 1f),
        ["OnSurface"] = new Color(0xE6E1E5u, 1f),
        ["SurfaceVariant"] = new Color(0x49454Fu, 1f),
        ["OnSurfaceVariant"] = new Color(0xCAC4D0u, 1f),
        ["Outline"] = new Color(0x938F99u, 1f),
        ["OutlineVariant"] = new Color(0x49454Fu, 1f),
        ["Shadow"] = new Color(0x000000u, 1f),
        ["Scrim"] = new Color(0x000000u, 1f),
        ["InverseSurface"] = new Color(0xE6E1E5u, 1f),
        ["InverseOnSurface"] = new Color(0x313033u, 1f),
        ["InversePrimary"] = new Color(0x6750A4u, 1f),
        ["SurfaceDim"] = new Color(0x141318u, 1f),
        ["SurfaceBright"] = new Color(0x3B383Eu, 1f),
        ["SurfaceContainerLowest"] = new Color(0x0F0E13u, 1f),
        ["SurfaceContainerLow"] = new Color(0x1C1B1Fu, 1f),
        ["SurfaceContainer"] = new Color(0x201F24u, 1f),
        ["SurfaceContainerHigh"] = new Color(0x2B2930u, 1f),
        ["SurfaceContainerHighest"] = new Color(0x36343Bu, 1f),
        ["Red"] = new Color(0xFFB4ABu, 1f),
        ["RedBright"] = new Color(0xFF8A80u, 1f),
        ["Green"] = new Color(0x81C784u, 1f),
        ["GreenBright"] = new Color(0xA5D6A7u, 1f),
        ["OrangeBright"] = new Color(0xFFCCBCu, 1f),
        ["Orange"] = new Color(0xFF9800u, 1f),
        ["BackgroundVariant"] = new Color(0x1C1B1Fu, 1f),
        ["SurfaceBrightest"] = new Color(0xE6E1E5u, 1f),
        ["SurfaceFixed"] = new Color(0xCAC4D0u, 1f),
        ["SurfaceFixedVariant"] = new Color(0xE6E1E5u, 1f),
        ["SurfaceContainerHighestTranslucent"] = new Color(0x36343Bu, 0.9f),
        ["SurfaceContainerHigher"] = new Color(0x49454Fu, 1f),
        ["SurfaceContainerHigherTranslucent"] = new Color(0x49454Fu, 0.9f),
        ["SurfaceContainerSemi"] = new Color(0x49454Fu, 1f),
        ["SurfaceContainerFixed"] = new Color(0xE6E1E5u, 1f),
        ["SurfaceContainerFixedTranslucent"] = new Color(0xFFFFFFu, 0.5f),
        ["SurfaceContainerFixedVariant"] = new Color(0xE6E1E5u, 1f),
        ["InverseSurfaceContainer"] = new Color(0xE6E1E5u, 1f),
        ["SurfaceContainerTranslucent"] = new Color(0xFFFFFFu, 0.15f),
        ["SurfaceContainerTranslucentLow"] = new Color(0xFFFFFFu, 0.95f),
        ["SurfaceContainerTranslucentSemi"] = new Color(0xFFFFFFu, 0.15f),
        ["ToneOnTone"] = new Color(0xE6E1E5u, 0.05f),
        ["ToneOnToneHigh"] = new Color(0xE6E1E5u, 0.1f),
        ["OnSurfaceContainerHighest"] = new Color(0xE6E1E5u, 1f),
        ["OnSurfaceContainerHigher"] = new Color(0xCAC4D0u, 1f),
        ["OnSurfaceContainerLow"] = new Color(0x938F99u, 1f),
        ["OnSurfaceContainerLowest"] = new Color(0x49454Fu, 1f),
        ["OnSurfaceContainerFixed"] = new Color(0xE6E1E5u, 1f),
        ["OnSurfaceContainerFixedInverse"] = new Color(0x1C1B1Fu, 1f),
        ["OnSurfaceContainerFixedVariant"] = new Color(0xE6E1E5u, 1f),
        ["OnSurfaceContainerFixedVariantBright"] = new Color(0x1C1B1Fu, 1f),
        ["OnSurfaceContainerSemi"] = new Color(0xE6E1E5u, 1f),
        ["InverseOnSurfaceContainer"] = new Color(0x1C1B1Fu, 1f),
        ["OutlineHighest"] = new Color(0xCAC4D0u, 1f),
        ["OutlineHigh"] = new Color(0x938F99u, 1f),
        ["OutlineLow"] = new Color(0x49454Fu, 1f),
        ["OutlineLowest"] = new Color(0x000000u, 0.1f),
        ["OutlineFixed"] = new Color(0x000000u, 0.15f),
        ["OutlineACCHigh"] = new Color(0x938F99u, 0.15f),
        ["OutlineACC"] = new Color(0xFFFFFFu, 0.0f),
        ["OutlineACCLow"] = new Color(0xFFFFFFu, 0.0f),
        ["OutlineACCTranslucent"] = new Color(0x3B383Eu, 0.05f),
        ["BackgroundApp"] = new Color(0x121212u, 1f),
        ["SelectedOnBackground"] = new Color(0xFFFFFFu, 0.2f),
        ["SelectedOnSurface"] = new Color(0xFFFFFFu, 0.1f),
        ["SelectedOnSurfaceVariant"] = new Color(0xFFFFFFu, 0.1f),
        ["PressedOnSurfaceVariant"] = new Color(0xFFFFFFu, 0.2f),
        ["PressedOnColor"] = new Color(0xFFFFFFu, 0.16f),
        ["PressedOnSurface"] = new Color(0xFFFFFFu, 0.2f),
        ["ScrimOnBlurSmallScreen"] = new Color(0x000000u, 0.25f),
        ["ScrimHelpOverlay"] = new Color(0xCAC4D0u, 0.75f),
        ["ScrimDefault"] = new Color(0x000000u, 0.65f),
        ["TextHighlight"] = new Color(0xD0BCFFu, 1f),
        ["ShadowDefault"] = new Color(0x000000u, 0.25f),
        ["ShadowVariant"] = new Color(0x000000u, 0.10f),
        ["BlurSurface"] = new Color(0x36343Bu, 0.8f),
        ["BlurLightUltraThin"] = new Color(0xF2F2F2u, 0.18f)
    };

    /// <summary>
    /// Resolves a token name to a Color through the shared TokenManager table. Reading _initialized
    /// forces the type initializer to run first. That initializer calls Get for Primary before
    /// anything else, so the one-time check normally runs while the Primary field is being
    /// initialized.
    /// </summary>
    public static Color Get(string tokenName)
    {
        if (!_initialized)
        {
            // Only the presence of Primary is taken as the sign that a palette is already loaded,
            // for instance by an earlier Update. Other keys are not checked, so a table holding
            // Primary but lacking Orange is left as it is. The out value is not used.
            if (!TokenManager.ColorTable.TryGetValue("Primary", out Color value))
            {
                // Hands the full light palette, a fresh dictionary from CreateFallback, to the
                // shared table's Update. This happens even if the current theme id would have
                // chosen the dark palette.
                TokenManager.ColorTable.Update(CreateFallback());
            }
            // The flag is set whether or not the fallback was pushed, so a missing Primary is
            // tested only once for the life of the type. A table cleared afterwards is not
            // refilled here.
            _initialized = true;
        }

        // The name is passed on without checking that the key exists, so an unknown name such as a
        // typo gets whatever Color.Token does with it. MaterialBorder.Get, by contrast, logs and
        // returns 0 for an unknown name.
        return Color.Token(tokenName);
    }

    /// <summary>
    /// Update the native color table using a managed color table.
    /// </summary>
    /// <param name="table"></param>
    public static void Update(System.Collections.Generic.IDictionary<string, Color> table)
    {
        // A null table throws ArgumentNullException here, before the shared table is touched.
        ArgumentNullException.ThrowIfNull(table);
        // Writes straight to the shared table and does not set _initialized. If this is called
        // before any color is read, with a table containing Primary, Get's probe later finds
        // Primary and skips the light fallback. A table without Primary still gets the light
        // palette pushed on the first Get. The static fields are not reassigned by this call.
        TokenManager.ColorTable.Update(table);
    }

    /// <summary>
    /// Only the light palette is returned here. Get never pushes the dark table, so a missing
    /// Primary falls back to light colors whatever the theme id is.
    /// </summary>
    private static Dictionary<string, Color> CreateFallback()
    {
        return DefaultLightColorTable;
    }

    #region color table
    /// <summary>
    /// Every field in this region is set once, in declaration order, by the type initializer,
    /// before any of them is first read. Each holds the Color that Get returned for the key spelled
    /// like its own name. The fields follow the key order of the two tables. A key added to the
    /// tables needs a matching field here to be reached this way; otherwise it can still be fetched
    /// with Get.
    /// </summary>
    public static readonly Color Primary = Get("Primary");

    public static readonly Color PrimaryHigh = Get("PrimaryHigh");

    public static readonly Color OnPrimary = Get("OnPrimary");

    public static readonly Color PrimaryContainer = Get("PrimaryContainer");

    public static readonly Color OnPrimaryContainer = Get("OnPrimaryContainer");

    public static readonly Color Secondary = Get("Secondary");

    public static readonly Color OnSecondary = Get("OnSecondary");

    public static readonly Color SecondaryContainer = Get("SecondaryContainer");

    public static readonly Color OnSecondaryContainer = Get("OnSecondaryContainer");

    public static readonly Color Tertiary = Get("Tertiary");

    public static readonly Color OnTertiary = Get("OnTertiary");

    public static readonly Color TertiaryContainer = Get("TertiaryContainer");

    public static readonly Color OnTertiaryContainer = Get("OnTertiaryContainer");

    /// <summary>
    /// In the dark table Error and Red have the same entry, 0xFFB4AB at 1f. In the light table they
    /// differ.
    /// </summary>
    public static readonly Color Error = Get("Error");

    public static readonly Color OnError = Get("OnError");

    public static readonly Color ErrorContainer = Get("ErrorContainer");

    public static readonly Color OnErrorContainer = Get("OnErrorContainer");

    public static readonly Color Background = Get("Background");

    public static readonly Color OnBackground = Get("OnBackground");

    public static readonly Color Surface = Get("Surface");

    public static readonly Color OnSurface = Get("OnSurface");

    public static readonly Color SurfaceVariant = Get("SurfaceVariant");

    public static readonly Color OnSurfaceVariant = Get("OnSurfaceVariant");

    public static readonly Color Outline = Get("Outline");

    public static readonly Color OutlineVariant = Get("OutlineVariant");

    /// <summary>
    /// Shadow and Scrim have identical entries in both tables, so the choice of palette does not
    /// change either of them.
    /// </summary>
    public static readonly Color Shadow = Get("Shadow");

    public static readonly Color Scrim = Get("Scrim");

    public static readonly Color InverseSurface = Get("InverseSurface");

    public static readonly Color InverseOnSurface = Get("InverseOnSurface");

    public static readonly Color InversePrimary = Get("InversePrimary");

    public static readonly Color SurfaceDim = Get("SurfaceDim");

    public static readonly Color SurfaceBright = Get("SurfaceBright");

    public static readonly Color SurfaceContainerLowest = Get("SurfaceContainerLowest");

    public static readonly Color SurfaceContainerLow = Get("SurfaceContainerLow");

    public static readonly Color SurfaceContainer = Get("SurfaceContainer");

    public static readonly Color SurfaceContainerHigh = Get("SurfaceContainerHigh");

    public static readonly Color SurfaceContainerHighest = Get("SurfaceContainerHighest");

    public static readonly Color Red = Get("Red");

    public static readonly Color RedBright = Get("RedBright");

    public static readonly Color Green = Get("Green");

    public static readonly Color GreenBright = Get("GreenBright");

    public static readonly Color OrangeBright = Get("OrangeBright");

    public static readonly Color Orange = Get("Orange");

    public static readonly Color BackgroundVariant = Get("BackgroundVariant");

    public static readonly Color SurfaceBrightest = Get("SurfaceBrightest");

    public static readonly Color SurfaceFixed = Get("SurfaceFixed");

    public static readonly Color SurfaceFixedVariant = Get("SurfaceFixedVariant");

    /// <summary>
    /// In each table this entry shares its first argument with SurfaceContainerHighest and differs
    /// only in 0.9f versus 1f.
    /// </summary>
    public static readonly Color SurfaceContainerHighestTranslucent = Get("SurfaceContainerHighestTranslucent");

    public static readonly Color SurfaceContainerHigher = Get("SurfaceContainerHigher");

    /// <summary>
    /// In each table this entry shares its first argument with SurfaceContainerHigher, with 0.9f in
    /// place of 1f.
    /// </summary>
    public static readonly Color SurfaceContainerHigherTranslucent = Get("SurfaceContainerHigherTranslucent");

    public static readonly Color SurfaceContainerSemi = Get("SurfaceContainerSemi");

    public static readonly Color SurfaceContainerFixed = Get("SurfaceContainerFixed");

    public static readonly Color SurfaceContainerFixedTranslucent = Get("SurfaceContainerFixedTranslucent");

    public static readonly Color SurfaceContainerFixedVariant = Get("SurfaceContainerFixedVariant");

    public static readonly Color InverseSurfaceContainer = Get("InverseSurfaceContainer");

    public static readonly Color SurfaceContainerTranslucent = Get("SurfaceContainerTranslucent");

    /// <summary>
    /// In the light table this entry is identical to SurfaceContainerTranslucent, 0xFFFFFF at 0.6f.
    /// In the dark table the two differ, 0.95f versus 0.15f.
    /// </summary>
    public static readonly Color SurfaceContainerTranslucentLow = Get("SurfaceContainerTranslucentLow");

    public static readonly Color SurfaceContainerTranslucentSemi = Get("SurfaceContainerTranslucentSemi");

    /// <summary>
    /// ToneOnTone and ToneOnToneHigh share a first argument within each table and differ only in
    /// 0.05f versus 0.1f.
    /// </summary>
    public static readonly Color ToneOnTone = Get("ToneOnTone");

    public static readonly Color ToneOnToneHigh = Get("ToneOnToneHigh");

    public static readonly Color OnSurfaceContainerHighest = Get("OnSurfaceContainerHighest");

    public static readonly Color OnSurfaceContainerHigher = Get("OnSurfaceContainerHigher");

    public static readonly Color OnSurfaceContainerLow = Get("OnSurfaceContainerLow");

    public static readonly Color OnSurfaceContainerLowest = Get("OnSurfaceContainerLowest");

    public static readonly Color OnSurfaceContainerFixed = Get("OnSurfaceContainerFixed");

    /// <summary>
    /// This entry is identical in both tables, 0x1C1B1F at 1f, so it does not follow the theme.
    /// </summary>
    public static readonly Color OnSurfaceContainerFixedInverse = Get("OnSurfaceContainerFixedInverse");

    public static readonly Color OnSurfaceContainerFixedVariant = Get("OnSurfaceContainerFixedVariant");

    public static readonly Color OnSurfaceContainerFixedVariantBright = Get("OnSurfaceContainerFixedVariantBright");

    public static readonly Color OnSurfaceContainerSemi = Get("OnSurfaceContainerSemi");

    public static readonly Color InverseOnSurfaceContainer = Get("InverseOnSurfaceContainer");

    public static readonly Color OutlineHighest = Get("OutlineHighest");

    public static readonly Color OutlineHigh = Get("OutlineHigh");

    public static readonly Color OutlineLow = Get("OutlineLow");

    public static readonly Color OutlineLowest = Get("OutlineLowest");

    public static readonly Color OutlineFixed = Get("OutlineFixed");

    public static readonly Color OutlineACCHigh = Get("OutlineACCHigh");

    /// <summary>
    /// OutlineACC and OutlineACCLow have the same entry in both tables, 0xFFFFFF with a second
    /// argument of 0.0f.
    /// </summary>
    public static readonly Color OutlineACC = Get("OutlineACC");

    public static readonly Color OutlineACCLow = Get("OutlineACCLow");

    public static readonly Color OutlineACCTranslucent = Get("OutlineACCTranslucent");

    public static readonly Color BackgroundApp = Get("BackgroundApp");

    public static readonly Color SelectedOnBackground = Get("SelectedOnBackground");

    public static readonly Color SelectedOnSurface = Get("SelectedOnSurface");

    public static readonly Color SelectedOnSurfaceVariant = Get("SelectedOnSurfaceVariant");

    public static readonly Color PressedOnSurfaceVariant = Get("PressedOnSurfaceVariant");

    public static readonly Color PressedOnColor = Get("PressedOnColor");

    public static readonly Color PressedOnSurface = Get("PressedOnSurface");

    /// <summary>
    /// The entry is the same in both tables, 0x000000 at 0.25f.
    /// </summary>
    public static readonly Color ScrimOnBlurSmallScreen = Get("ScrimOnBlurSmallScreen");

    public static readonly Color ScrimHelpOverlay = Get("ScrimHelpOverlay");

    public static readonly Color ScrimDefault = Get("ScrimDefault");

    /// <summary>
    /// In the light table TextHighlight reuses Primary's first argument at 0.22f. In the dark table
    /// it is identical to Primary, 0xD0BCFF at 1f.
    /// </summary>
    public static readonly Color TextHighlight = Get("TextHighlight");

    public static readonly Color ShadowDefault = Get("ShadowDefault");

    public static readonly Color ShadowVariant = Get("ShadowVariant");

    public static readonly Color BlurSurface = Get("BlurSurface");

    /// <summary>
    /// BlurLightUltraThin is the last key in both tables and the last field. A field added after it
    /// finds _initialized already true, because the type initializer runs field initializers from
    /// top to bottom.
    /// </summary>
    public static readonly Color BlurLightUltraThin = Get("BlurLightUltraThin");
    #endregion
}
