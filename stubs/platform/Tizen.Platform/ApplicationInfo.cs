// Stand-in for the device platform: the running program describes itself.
using System.Reflection;

namespace Tizen.Applications;

public class ApplicationInfo
{
    internal ApplicationInfo()
    {
    }

    /// <summary>
    /// The running program: its entry assembly (which "dotnet X.dll" and an app host both run), else
    /// the process; empty when neither is known.
    /// </summary>
    public string ExecutablePath { get; } = Assembly.GetEntryAssembly()?.Location ?? Environment.ProcessPath ?? string.Empty;
}
