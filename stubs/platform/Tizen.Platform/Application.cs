// Stand-in for the device platform: the application model the UI library runs on.
namespace Tizen.Applications;

/// <summary>
/// Base of every application. Current is set when Run starts, not in the constructor, so a
/// helper application built beside the running one does not replace it.
/// </summary>
public abstract class Application : IDisposable
{
    public static Application Current { get; private set; }

    public DirectoryInfo DirectoryInfo { get; } = new DirectoryInfo();

    public ApplicationInfo ApplicationInfo { get; } = new ApplicationInfo();

    public virtual void Run(string[] args)
    {
        Current = this;
    }

    public abstract void Exit();

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
}
