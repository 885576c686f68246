// Stand-in for the device platform: the application model the UI library runs on.
namespace Tizen.Applications;

/// <summary>
/// Work an application may run beside its UI. The callers pass only null; nothing runs one here.
/// </summary>
public interface ICoreTask
{
}

public class CoreTask : ICoreTask
{
}
