/*
 * Resolves a resource name inside the app's Tizen.UI.Components.Material resource subfolder,
 * returning the full path when the file exists and the name unchanged otherwise.
 */
using System.IO;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

public static class MaterialResourceManager
{
    public static string GetCommonPath(string res)
    {
        var dir = UIApplication.Current.DirectoryInfo.Resource;
        var path = Path.Combine(dir + "/Tizen.UI.Components.Material", res);
        if (File.Exists(path))
        {
            return path;
        }
        return res;
    }
}
