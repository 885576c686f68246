// Stand-in for the device platform: the application model the UI library runs on.
using System.Globalization;
using Tizen.Applications.CoreBackend;

namespace Tizen.Applications;

/// <summary>
/// An application driven by a backend. Run registers the lifecycle handlers below and hands
/// control to the backend, which calls them as the native events arrive.
/// </summary>
public class CoreApplication : Application
{
    public CoreApplication(ICoreBackend backend)
    {
        Backend = backend;
    }

    /// <summary>
    /// A non-null task is handed to a backend that takes one.
    /// </summary>
    public CoreApplication(ICoreBackend backend, CoreTask task) : this(backend)
    {
        if (task != null && backend is ICoreTaskBackend taskBackend)
        {
            taskBackend.SetCoreTask(task);
        }
    }

    protected ICoreBackend Backend { get; }

    public event EventHandler<LocaleChangedEventArgs> LocaleChanged;

    public event EventHandler<RegionFormatChangedEventArgs> RegionFormatChanged;

    /// <summary>
    /// Registers exactly these eight handlers. PreCreated, Resumed and Paused are left to the
    /// derived applications, which add them before calling this (a second Add would throw).
    /// The backend gets the arguments after an empty slot 0, which it fills with the program path.
    /// </summary>
    public override void Run(string[] args)
    {
        base.Run(args);

        Backend.AddEventHandler(EventType.Created, OnCreate);
        Backend.AddEventHandler(EventType.Terminated, OnTerminate);
        Backend.AddEventHandler<AppControlReceivedEventArgs>(EventType.AppControlReceived, OnAppControlReceived);
        Backend.AddEventHandler<LowMemoryEventArgs>(EventType.LowMemory, OnLowMemory);
        Backend.AddEventHandler<LowBatteryEventArgs>(EventType.LowBattery, OnLowBattery);
        Backend.AddEventHandler<LocaleChangedEventArgs>(EventType.LocaleChanged, OnLocaleChanged);
        Backend.AddEventHandler<RegionFormatChangedEventArgs>(EventType.RegionFormatChanged, OnRegionFormatChanged);
        Backend.AddEventHandler<DeviceOrientationEventArgs>(EventType.DeviceOrientationChanged, OnDeviceOrientationChanged);

        var backendArgs = new string[args.Length + 1];
        backendArgs[0] = string.Empty;
        args.CopyTo(backendArgs, 1);
        Backend.Run(backendArgs);
    }

    public override void Exit()
    {
        Backend.Exit();
    }

    protected virtual void OnCreate()
    {
    }

    protected virtual void OnTerminate()
    {
    }

    protected virtual void OnAppControlReceived(AppControlReceivedEventArgs e)
    {
    }

    protected virtual void OnLowMemory(LowMemoryEventArgs e)
    {
    }

    protected virtual void OnLowBattery(LowBatteryEventArgs e)
    {
    }

    /// <summary>
    /// The program's culture follows the new locale ("ko_KR", "de_DE.UTF-8" become ko-KR, de-DE) before
    /// the handlers run, as the device's application model does.
    /// </summary>
    protected virtual void OnLocaleChanged(LocaleChangedEventArgs e)
    {
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(e.Locale.Split('.', '@')[0].Replace('_', '-'));
        LocaleChanged?.Invoke(this, e);
    }

    protected virtual void OnRegionFormatChanged(RegionFormatChangedEventArgs e)
    {
        RegionFormatChanged?.Invoke(this, e);
    }

    protected virtual void OnDeviceOrientationChanged(DeviceOrientationEventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            Backend.Dispose();
        }

        base.Dispose(disposing);
    }
}
