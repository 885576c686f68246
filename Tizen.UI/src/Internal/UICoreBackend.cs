/*
 * Runs the application life cycle on a native DALi app. Run sets up the synchronization context,
 * fills in args[0], builds DaliNativeApp with the private On* handlers and starts its loop. Native
 * callbacks arrive in the On* methods, which invoke the handlers that AddEventHandler stored in
 * Handlers, keyed by EventType. OnCreated records the UI thread id and synchronization context
 * that IsUIThread and Post depend on. It then sets up and shows the default window before running
 * the PreCreated and Created handlers. CreateForMock binds an instance to the current thread
 * without creating any native app.
 */
extern alias TizenSystem;
using System;
using System.Collections.Generic;
using System.Threading;
using Tizen.Applications;
using Tizen.Applications.CoreBackend;
using TizenSystem::Tizen.System;

namespace Tizen.UI.Internal;

internal sealed class UICoreBackend : ICoreTaskBackend, IDisposable
{
    private DaliNativeApp? _daliApp;
    private ICoreTask? coreTask;
    private SynchronizationContext? _uiSynchronizationContext;
    private int _uiThreadId;

    /// <summary>
    /// Handlers holds either an Action or an Action&lt;TEventArgs&gt; per event type, and each On*
    /// method casts back to the form it expects.
    /// </summary>
    private IDictionary<EventType, object> Handlers = new Dictionary<EventType, object>();
    private WindowMode _windowMode;
    private Rect _windowBounds;
    private bool _userLocaleUsed;

    public UICoreBackend()
    {
    }

    public UICoreBackend(WindowMode windowMode, Rect windowBounds)
    {
        _windowMode = windowMode;
        _windowBounds = windowBounds;
    }

    /// <summary>
    /// _uiThreadId stays 0 until OnCreated or CreateForMock sets it.
    /// </summary>
    public bool IsUIThread => _uiThreadId == Thread.CurrentThread.ManagedThreadId;

    public void AddEventHandler(EventType evType, Action handler)
    {
        // Dictionary.Add throws ArgumentException if the same event type is registered twice.
        Handlers.Add(evType, handler);
    }

    public void AddEventHandler<TEventArgs>(EventType evType, Action<TEventArgs> handler) where TEventArgs : EventArgs
    {
        Handlers.Add(evType, handler);
    }

    public void SetCoreTask(ICoreTask task)
    {
        coreTask = task;
    }

    public void Run(string[] args)
    {
        TizenSynchronizationContext.Initialize();

        if (Application.Current?.ApplicationInfo != null)
        {
            // args needs at least one element, because index 0 is written here and read below.
            args[0] = Application.Current.ApplicationInfo.ExecutablePath;
        }

        if (string.IsNullOrEmpty(args[0]))
        {
            // This is a fallback when no path is known, using the assembly full name with spaces
            // removed, so "A, B" becomes "A,B".
            args[0] = GetType().Assembly.FullName.Replace(" ", "");
        }

        // The flag is true only when SetCoreTask has been called before Run.
        bool dLog = coreTask != null;
        _daliApp = new DaliNativeApp(args, _windowMode, _windowBounds, dLog)
        {
            CreatedHandler = OnCreated,
            TerminatedHandler = OnTerminated,
            ResumedHandler = OnResumed,
            PausedHandler = OnPaused,
            AppControlHandler = OnAppControl,
            BatteryLowHandler = OnBatteryLow,
            MemoryLowHandler = OnMemoryLow,
            LanguageChangedHandler = OnLanguageChanged,
            RegionChangedHandler = OnRegionChanged,
            DeviceOrientationChangedHandler = OnDeviceOrientationChanged,
        };

        _daliApp.RunLoop();
    }

    public void Post(Action action)
    {
        // The context is set in OnCreated or CreateForMock, so calling Post before either runs
        // throws on the null-forgiving access.
        _uiSynchronizationContext!.Post(s =>
            {
                action();
            }, null);
    }

    public NObject? GetDaliNativeApp()
    {
        return _daliApp;
    }

    public void Exit()
    {
        _daliApp?.Exit();
    }

    #region IDisposable
    public void Dispose()
    {
        _daliApp?.Dispose();
    }
    #endregion

    public static UICoreBackend CreateForMock()
    {
        if (SynchronizationContext.Current == null)
        {
            // An instance built this way gets a UI context for the calling thread even if none
            // exists yet.
            TizenUISynchronizationContext.Initialize();
        }

        return new UICoreBackend()
        {
            _uiThreadId = Thread.CurrentThread.ManagedThreadId,
            _uiSynchronizationContext = SynchronizationContext.Current,
        };
    }

    #region Events
    private void OnCreated()
    {
        if (SynchronizationContext.Current == null)
        {
            TizenUISynchronizationContext.Initialize();
        }

        _uiThreadId = Thread.CurrentThread.ManagedThreadId;
        _uiSynchronizationContext = SynchronizationContext.Current;

        // IntPtr.Zero is passed if no native app exists.
        Window.SetDefaultWindow(_daliApp?.GetWindowHandle() ?? IntPtr.Zero);
        Window.Default.Show();

        (Handlers[EventType.PreCreated] as Action)?.Invoke();
        (Handlers[EventType.Created] as Action)?.Invoke();
    }

    private void OnResumed()
    {
        (Handlers[EventType.Resumed] as Action)?.Invoke();
    }

    private void OnPaused()
    {
        (Handlers[EventType.Paused] as Action)?.Invoke();
    }

    private void OnTerminated()
    {
        (Handlers[EventType.Terminated] as Action)?.Invoke();
    }

    private void OnAppControl(IntPtr appcontrol)
    {
        // false means the wrapper does not own the native app-control handle.
        var handle = new SafeAppControlHandle(appcontrol, false);
        (Handlers[EventType.AppControlReceived] as Action<AppControlReceivedEventArgs>)?.Invoke(new AppControlReceivedEventArgs(new ReceivedAppControl(handle)));
    }

    private void OnBatteryLow(int status)
    {
        (Handlers[EventType.LowBattery] as Action<LowBatteryEventArgs>)?.Invoke(new LowBatteryEventArgs((LowBatteryStatus)status));
    }

    private void OnMemoryLow(int status)
    {
        (Handlers[EventType.LowMemory] as Action<LowMemoryEventArgs>)?.Invoke(new LowMemoryEventArgs((LowMemoryStatus)status));
    }

    private void OnLanguageChanged(string language)
    {
        (Handlers[EventType.LocaleChanged] as Action<LocaleChangedEventArgs>)?.Invoke(new LocaleChangedEventArgs(language));

        // Text after the first '.' is dropped. For example, "ko_KR.UTF-8" gives "ko_KR". Split
        // always returns at least one item.
        string[] items = language.Split('.');
        string lang = items.Length > 0 ? items[0] : language;
        // If SystemSettings.LocaleLanguage is "en_US" and lang is "ko_KR", they differ, so the app
        // locale is set. After that, _userLocaleUsed stays true and every later change is applied,
        // even one that matches the system again.
        if (_userLocaleUsed || !SystemSettings.LocaleLanguage.Equals(lang, StringComparison.InvariantCultureIgnoreCase))
        {
            _userLocaleUsed = true;
            _daliApp!.SetApplicationLocale(lang);
        }
    }

    private void OnRegionChanged(string region)
    {
        (Handlers[EventType.RegionFormatChanged] as Action<RegionFormatChangedEventArgs>)?.Invoke(new RegionFormatChangedEventArgs(region));
    }

    private void OnDeviceOrientationChanged(int degree)
    {
        (Handlers[EventType.DeviceOrientationChanged] as Action<DeviceOrientationEventArgs>)?.Invoke(new DeviceOrientationEventArgs((DeviceOrientation)degree));
    }
    #endregion
}
