// Stand-in for the device platform: the system settings, read from this process's environment.
// Referenced with the extern alias TizenSystem: a visible namespace Tizen.System would hide System
// from every file written inside namespace Tizen.*.
namespace Tizen.System;

public enum SystemSettingsFontSize
{
    Small,
    Normal,
    Large,
    Huge,
    Giant,
}

public class FontSizeChangedEventArgs : EventArgs
{
    internal FontSizeChangedEventArgs(SystemSettingsFontSize value)
    {
        Value = value;
    }

    public SystemSettingsFontSize Value { get; }
}

public class LocaleLanguageChangedEventArgs : EventArgs
{
    internal LocaleLanguageChangedEventArgs(string value)
    {
        Value = value;
    }

    public string Value { get; }
}

/// <summary>
/// Setting a value that differs from the current one raises its changed event (sender null), as
/// the platform does when the user changes the setting; tests change settings this way.
/// </summary>
public static class SystemSettings
{
    private static string s_localeLanguage = ReadLocaleLanguage();
    private static SystemSettingsFontSize s_fontSize = SystemSettingsFontSize.Normal;

    public static event EventHandler<LocaleLanguageChangedEventArgs> LocaleLanguageChanged;

    public static event EventHandler<FontSizeChangedEventArgs> FontSizeChanged;

    /// <summary>
    /// Like "en_US". Starts from LC_ALL or LANG without the encoding ("en_US.UTF-8" gives
    /// "en_US"); "en_US" when neither names a language.
    /// </summary>
    public static string LocaleLanguage
    {
        get => s_localeLanguage;
        set
        {
            if (s_localeLanguage == value)
                return;
            s_localeLanguage = value;
            LocaleLanguageChanged?.Invoke(null, new LocaleLanguageChangedEventArgs(value));
        }
    }

    public static SystemSettingsFontSize FontSize
    {
        get => s_fontSize;
        set
        {
            if (s_fontSize == value)
                return;
            s_fontSize = value;
            FontSizeChanged?.Invoke(null, new FontSizeChangedEventArgs(value));
        }
    }

    private static string ReadLocaleLanguage()
    {
        string locale = Environment.GetEnvironmentVariable("LC_ALL");
        if (string.IsNullOrEmpty(locale))
            locale = Environment.GetEnvironmentVariable("LANG");
        locale = locale?.Split('.', '@')[0];
        return string.IsNullOrEmpty(locale) || locale == "C" || locale == "POSIX" ? "en_US" : locale;
    }
}
