// Stand-in for the device platform: the contract between an application and the loop that drives it.
namespace Tizen.Applications.CoreBackend;

/// <summary>
/// The lifecycle events a backend reports; each is a key of the backend's handler table.
/// </summary>
public enum EventType
{
    PreCreated,
    Created,
    Terminated,
    Resumed,
    Paused,
    AppControlReceived,
    LowMemory,
    LowBattery,
    LocaleChanged,
    RegionFormatChanged,
    DeviceOrientationChanged,
}

public interface ICoreBackend : IDisposable
{
    void AddEventHandler(EventType evType, Action handler);

    void AddEventHandler<TEventArgs>(EventType evType, Action<TEventArgs> handler) where TEventArgs : EventArgs;

    void Run(string[] args);

    void Exit();
}

public interface ICoreTaskBackend : ICoreBackend
{
    void SetCoreTask(ICoreTask task);
}
