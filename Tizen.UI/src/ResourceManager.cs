/*
 * Resolves resource names to file paths. GetPath tries, in order, a rooted path, each platform
 * resource category and then the application resource directory, and otherwise returns the name
 * unchanged. GetCommonPath checks a fixed framework subfolder.
 */
using System;
using System.IO;
using Tizen.Applications;

namespace Tizen.UI
{
    public static class ResourceManager
    {
        public const string CommonResourcePath = "/usr/share/dotnet.tizen/framework/res/";
        public static string ResourceDirectory => UIApplication.Current.DirectoryInfo.Resource;
        public static string GetPath(string res)
        {
            // path name is a full path, just return it
            if (Path.IsPathRooted(res))
            {
                return res;
            }

            // platform resource categories
            foreach (Tizen.Applications.ResourceManager.Category category in Enum.GetValues(typeof(Tizen.Applications.ResourceManager.Category)))
            {
                var path = Tizen.Applications.ResourceManager.TryGetPath(category, res);
                if (path != null)
                {
                    return path;
                }
            }

            // application resource directory
            var app = Tizen.Applications.Application.Current;
            if (app != null)
            {
                // The name is appended directly to the resource directory with no separator added,
                // and the result is accepted only if the file exists.
                string appResPath = app.DirectoryInfo.Resource + res;
                if (File.Exists(appResPath))
                {
                    return appResPath;
                }
            }

            // Cannot find the resource. Return the string as it is.
            return res;
        }

        public static string GetCommonPath(string res)
        {
            var oneuiResPath = CommonResourcePath + "oneui/" + res;
            if (File.Exists(oneuiResPath))
            {
                return oneuiResPath;
            }
            else
            {
                // Falls back to the bare name, so a missing "x.png" returns "x.png".
                return res;
            }
        }
    }
}
