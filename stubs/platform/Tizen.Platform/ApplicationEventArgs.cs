// Stand-in for the device platform: the arguments of the application lifecycle events.
namespace Tizen.Applications;

public class AppControlReceivedEventArgs : EventArgs
{
    public AppControlReceivedEventArgs(ReceivedAppControl appControl)
    {
        ReceivedAppControl = appControl;
    }

    public ReceivedAppControl ReceivedAppControl { get; }
}

public enum LowBatteryStatus
{
    None,
    PowerOff,
    CriticalLow,
}

public class LowBatteryEventArgs : EventArgs
{
    public LowBatteryEventArgs(LowBatteryStatus status)
    {
        LowBatteryStatus = status;
    }

    public LowBatteryStatus LowBatteryStatus { get; }
}

public enum LowMemoryStatus
{
    None,
    Normal,
    SoftWarning,
    HardWarning,
}

public class LowMemoryEventArgs : EventArgs
{
    public LowMemoryEventArgs(LowMemoryStatus status)
    {
        LowMemoryStatus = status;
    }

    public LowMemoryStatus LowMemoryStatus { get; }
}

public class LocaleChangedEventArgs : EventArgs
{
    public LocaleChangedEventArgs(string locale)
    {
        Locale = locale;
    }

    public string Locale { get; }
}

public class RegionFormatChangedEventArgs : EventArgs
{
    public RegionFormatChangedEventArgs(string region)
    {
        Region = region;
    }

    public string Region { get; }
}

/// <summary>
/// The value is the rotation in degrees, as the backends cast it from the native degree.
/// </summary>
public enum DeviceOrientation
{
    Orientation0 = 0,
    Orientation90 = 90,
    Orientation180 = 180,
    Orientation270 = 270,
}

public class DeviceOrientationEventArgs : EventArgs
{
    public DeviceOrientationEventArgs(DeviceOrientation orientation)
    {
        DeviceOrientation = orientation;
    }

    public DeviceOrientation DeviceOrientation { get; }
}
