// Stand-in for the device platform: the system log is this process's stderr.
using System.Runtime.CompilerServices;

namespace Tizen;

/// <summary>
/// Writes one line per call to stderr, as "E/TAG: message" (E, W, I or D). The one-argument form
/// uses the tag "TizenUI". The caller file, member and line are accepted and not written.
/// </summary>
public static class Log
{
    private const string DefaultTag = "TizenUI";

    public static void Error(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Write('E', tag, message);

    public static void Warn(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Write('W', tag, message);

    public static void Info(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Write('I', tag, message);

    public static void Debug(string tag, string message, [CallerFilePath] string file = "", [CallerMemberName] string func = "", [CallerLineNumber] int line = 0) => Write('D', tag, message);

    public static void Error(string message) => Write('E', DefaultTag, message);

    public static void Warn(string message) => Write('W', DefaultTag, message);

    public static void Info(string message) => Write('I', DefaultTag, message);

    public static void Debug(string message) => Write('D', DefaultTag, message);

    private static void Write(char level, string tag, string message)
    {
        Console.Error.WriteLine($"{level}/{tag}: {message}");
    }
}
