/*
 * Tracks the system locale language and relays its change notifications. They go both to handlers
 * registered through the WeakEventManager via Add and Remove and to the Finished event. The value
 * is cached on each change and otherwise read lazily from SystemSettings, falling back to "en_US"
 * when the settings cannot be reached.
 */
extern alias TizenSystem;
using System;
using TizenSystem::Tizen.System;

namespace Tizen.UI.Components;

internal static class SystemLocaleLanguageChangedManager
{
    private static string s_localeLanguage = string.Empty;
    private static string s_defaultLocaleLanguage = "en_US";

    private static WeakEventManager proxy = new WeakEventManager();

    public static event EventHandler<LocaleLanguageChangedEventArgs>? Finished;

    static SystemLocaleLanguageChangedManager()
    {
        try
        {
            // If subscribing fails, the cache is pinned to the default, so the getter never
            // queries SystemSettings.
            SystemSettings.LocaleLanguageChanged += SystemLocaleLanguageChanged;
        }
        catch(Exception e)
        {
            Log.Error(e + " Exception caught!" +
            " SystemLocaleLangeChanged will not be detected!\n");
            s_localeLanguage = s_defaultLocaleLanguage;
        }
    }

    public static void Add(EventHandler<LocaleLanguageChangedEventArgs> handler)
    {
        proxy.AddEventHandler(handler, "SystemLocaleLanguageChanged");
    }

    public static void Remove(EventHandler<LocaleLanguageChangedEventArgs> handler)
    {
        proxy.RemoveEventHandler(handler, "SystemLocaleLanguageChanged");
    }

    private static void SystemLocaleLanguageChanged(object? sender, LocaleLanguageChangedEventArgs args)
    {
        s_localeLanguage = args.Value;

        // Handlers registered through Add run before Finished subscribers.
        proxy.HandleEvent(sender, args, "SystemLocaleLanguageChanged");
        Finished?.Invoke(sender, args);
    }


    public static string LocaleLanguage
    {
        get
        {
            // An empty cache means no change has been seen yet. The first read queries
            // SystemSettings, and a failure stores the default instead.
            if (string.IsNullOrEmpty(s_localeLanguage))
            {
                try
                {
                    s_localeLanguage = SystemSettings.LocaleLanguage;
                }
                catch (Exception e)
                {
                    Log.Error(e.StackTrace);
                    s_localeLanguage = s_defaultLocaleLanguage;
                }
            }

            return s_localeLanguage;
        }
    }
}
