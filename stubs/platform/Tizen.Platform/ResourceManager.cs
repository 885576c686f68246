// Stand-in for the device platform: resources by category, under the program's own res/ folder.
namespace Tizen.Applications;

public static class ResourceManager
{
    /// <summary>
    /// Each category is a sub-folder of res/, named in lower case (res/image/, res/layout/ ...).
    /// </summary>
    public enum Category
    {
        Image,
        Layout,
        Sound,
        Binary,
    }

    /// <summary>
    /// Returns res/&lt;category&gt;/&lt;id&gt; when that file exists, otherwise null.
    /// </summary>
    public static string TryGetPath(Category category, string id)
    {
        string path = DirectoryInfo.ResourcePath + category.ToString().ToLowerInvariant() + "/" + id;
        return File.Exists(path) ? path : null;
    }
}
