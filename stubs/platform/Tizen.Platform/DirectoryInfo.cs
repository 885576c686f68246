// Stand-in for the device platform: the program's folders are beside its binary.
namespace Tizen.Applications;

public class DirectoryInfo
{
    internal static readonly string ResourcePath = Path.Combine(AppContext.BaseDirectory, "res") + "/";

    internal DirectoryInfo()
    {
    }

    /// <summary>
    /// The program's own res/ folder beside its binary, ending with '/'.
    /// </summary>
    public string Resource => ResourcePath;
}
