// Stand-in for the device platform: there is no window shell to register with, so requests are written to the log.
using Tizen.Common;

namespace Tizen.NUI.WindowSystem.Shell;

public class TizenShell
{
}

public class TaskbarService
{
    public enum PlaceType
    {
        Top,
        Bottom,
        Left,
        Right,
    }

    /// <summary>
    /// Writes "I/TaskbarService: PlaceType PLACE" to the log.
    /// </summary>
    public TaskbarService(TizenShell tzShell, IWindowProvider win, PlaceType type)
    {
        Shell = tzShell;
        Window = win;
        Place = type;
        Log.Info("TaskbarService", $"PlaceType {type}");
    }

    public TizenShell Shell { get; }

    public IWindowProvider Window { get; }

    public PlaceType Place { get; }

    /// <summary>
    /// Writes "I/TaskbarService: SetSize WIDTH HEIGHT" to the log.
    /// </summary>
    public void SetSize(int width, int height)
    {
        Log.Info("TaskbarService", $"SetSize {width} {height}");
    }
}
