/*
 * Holds an untranslated accessibility name and description and returns them translated on demand.
 * It uses the instance's Translator when one is set and TextTranslator.Default otherwise.
 */
using System;

namespace Tizen.UI.Components;

internal class AccessibilityExtraData
{
    public string? TranslatableName { get; set; }
    public string? TranslatableDescription { get; set; }
    public Func<string, string>? Translator { get; set; }

    public string GetTranslatedName()
    {
        // A null or empty key yields an empty string without calling any translator.
        if (string.IsNullOrEmpty(TranslatableName)) return string.Empty;
        var translator = GetTranslator();
        return translator.Invoke(TranslatableName);
    }

    public string GetTranslatedDescription()
    {
        if (string.IsNullOrEmpty(TranslatableDescription)) return string.Empty;
        var translator = GetTranslator();
        return translator.Invoke(TranslatableDescription);
    }

    private Func<string, string> GetTranslator() => Translator ?? TextTranslator.Default;
}
