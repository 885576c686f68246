/*
 * Lets callers subscribe to the application's Resumed event through a WeakEventManager proxy. The
 * proxy is created lazily on the first Add or Remove, and that is the only point where it
 * subscribes to UIApplication.Current.Resumed.
 */
using System;
using static Tizen.UI.UIApplication;

namespace Tizen.UI.Components;

internal static class ApplicationResumedEvent
{
    private static WeakEventManager? s_proxy;

    public static void Add(EventHandler handler)
    {
        // The name "OnApplicationResumed" keys the handler list and must match in Add, Remove and
        // HandleEvent.
        EnsureProxy().AddEventHandler(handler, "OnApplicationResumed");
    }

    public static void Remove(EventHandler handler)
    {
        EnsureProxy().RemoveEventHandler(handler, "OnApplicationResumed");
    }

    private static void OnApplicationResumed(object? sender, EventArgs e)
    {
        EnsureProxy().HandleEvent(sender, e, "OnApplicationResumed");
    }

    private static WeakEventManager EnsureProxy()
    {
        if (s_proxy == null)
        {
            s_proxy = new WeakEventManager();

            var app = UIApplication.Current;
            if (app != null)
            {
                app.Resumed += OnApplicationResumed;
            }
        }

        return s_proxy;
    }
}
