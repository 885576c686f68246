/*
 * Core backend for widget applications. Run builds a DaliNativeWidget, points its lifecycle and
 * system callbacks at this class, registers the widget map and starts the native loop. Each
 * callback looks up the handler stored for its event type, checks the delegate type and invokes
 * it, building event arguments from the raw native values. Widget creation functions are
 * registered only at the end of OnCreated, after the app-level PreCreated and Created handlers
 * have run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Tizen.Applications;

namespace Tizen.UI.Widget
{
    [SuppressMessage("Style", "CS8618:Non-nullable field must contain a non-null value when exiting constructor. Consider declaring as nullable.", Justification = "<Pending>")]
    internal sealed class UIWidgetCoreBackend : CoreBackend.ICoreBackend
    {
        private DaliNativeWidget _widget;
        /// <summary>
        /// Values are Action or Action&lt;TEventArgs&gt; and are matched by type at dispatch.
        /// Dictionary.Add throws ArgumentException if the same event type is added twice.
        /// </summary>
        private IDictionary<CoreBackend.EventType, object> handlers = new Dictionary<CoreBackend.EventType, object>();
        /// <summary>
        /// Stored here and passed to DaliNativeWidget in Run, before RunLoop.
        /// </summary>
        private Dictionary<Type, string> widgetInfo;

        public UIWidgetCoreBackend()
        {
        }

        public void AddEventHandler(CoreBackend.EventType evType, Action handler)
        {
            handlers.Add(evType, handler);
        }

        public void AddEventHandler<TEventArgs>(CoreBackend.EventType evType, Action<TEventArgs> handler) where TEventArgs : EventArgs
        {
            handlers.Add(evType, handler);
        }

        public void Dispose()
        {
            _widget?.Dispose();
        }

        public void Exit()
        {
            _widget?.Exit();
        }

        public void RegisterWidgetInfo(Dictionary<Type, string> widgetInfo)
        {
            this.widgetInfo = widgetInfo;
        }

        public void Run(string[] args)
        {
            // args must hold at least one element. Its first slot is replaced by the executable
            // path when application info is available.
            if (Application.Current?.ApplicationInfo != null)
            {
                args[0] = Application.Current.ApplicationInfo.ExecutablePath;
            }

            // Falls back to the assembly full name with every space removed, which gives a single
            // token inside the argument string that DaliNativeWidget joins with spaces.
            if(string.IsNullOrEmpty(args[0]))
            {
                args[0] = GetType().Assembly.FullName.Replace(" ", "");
            }

            _widget = new DaliNativeWidget(args)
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
                DeviceOrientationChangedHandler = OnDeviceOrientationChanged
            };

            _widget.RegisterWidgetInfo(widgetInfo);
            _widget.RunLoop();
        }

        private void OnCreated()
        {
            // The synchronization context is set up before any handler runs, and only if none
            // exists yet.
            if(SynchronizationContext.Current == null) TizenUISynchronizationContext.Initialize();
            // A null _widget yields IntPtr.Zero as the window handle.
            Window.SetDefaultWindow(_widget?.GetWindowHandle() ?? IntPtr.Zero);
            Window.Default.Show();
            // The handlers indexer throws KeyNotFoundException for an event type that was never
            // added. An entry of another delegate type is skipped.
            if (handlers[CoreBackend.EventType.PreCreated] is Action task)
            {
                task();
            }
            if (handlers[CoreBackend.EventType.Created] is Action task2)
            {
                task2();
            }
            _widget.RegisterWidgetCreatingFunction();
        }
        private void OnResumed()
        {
            if (handlers[CoreBackend.EventType.Resumed] is Action resumed)
            {
                resumed();
            }
        }
        private void OnPaused()
        {
            if (handlers[CoreBackend.EventType.Paused] is Action paused)
            {
                paused();
            }
        }
        private void OnTerminated()
        {
            if (handlers[CoreBackend.EventType.Terminated] is Action terminated)
            {
                terminated();
            }
        }

        private void OnAppControl(IntPtr appcontrol)
        {
            if (handlers[CoreBackend.EventType.AppControlReceived] is Action<AppControlReceivedEventArgs> appControlReceivedEvent)
            {
                // The false argument is the ownership flag, so the wrapper does not release the
                // native app-control handle passed in.
                appControlReceivedEvent(new AppControlReceivedEventArgs(new ReceivedAppControl(new SafeAppControlHandle(appcontrol, false))));
            }
        }

        private void OnRegionChanged(string region)
        {
            if (handlers[CoreBackend.EventType.RegionFormatChanged] is Action<RegionFormatChangedEventArgs> regionChangedEvent)
            {
                regionChangedEvent(new RegionFormatChangedEventArgs(region));
            }
        }

        private void OnLanguageChanged(string language)
        {
            if (handlers[CoreBackend.EventType.LocaleChanged] is Action<LocaleChangedEventArgs> localeChangedEvent)
            {
                localeChangedEvent(new LocaleChangedEventArgs(language));
            }
        }

        private void OnMemoryLow(int status)
        {
            if (handlers[CoreBackend.EventType.LowMemory] is Action<LowMemoryEventArgs> lowMemoryEvent)
            {
                // The native integer is cast straight to the enum, so its numbering must match
                // LowMemoryStatus. The battery and orientation handlers below do the same.
                lowMemoryEvent(new LowMemoryEventArgs((LowMemoryStatus)status));
            }
        }

        private void OnBatteryLow(int status)
        {
            if (handlers[CoreBackend.EventType.LowBattery] is Action<LowBatteryEventArgs> lowBatteryEvent)
            {
                lowBatteryEvent(new LowBatteryEventArgs((LowBatteryStatus)status));
            }
        }

        private void OnDeviceOrientationChanged(int degree)
        {
            if (handlers[CoreBackend.EventType.DeviceOrientationChanged] is Action<DeviceOrientationEventArgs> deviceOrientationChangedEvent)
            {
                // A degree with no matching DeviceOrientation member still casts, which yields an
                // unnamed enum value.
                deviceOrientationChangedEvent(new DeviceOrientationEventArgs((DeviceOrientation)degree));
            }

        }
    }
}
