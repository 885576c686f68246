/*
 * Wraps the native font client as one shared instance and passes font family and font file lists
 * to native pre-caching and pre-loading. It also registers extra font directories.
 */
using System.Collections.Generic;
using System.Linq;
using Tizen.UI.NativeHandle;
using static Tizen.UI.NativeHandle.NativeHandleExtensions;

namespace Tizen.UI
{
    public class FontClient : NObject
    {
        public static FontClient Instance => s_instance;

        private static FontClient s_instance = new FontClient();

        /// <summary>
        /// The native handle is checked for a pending native error before the base object takes
        /// ownership of it.
        /// </summary>
        private FontClient() : base(Interop.FontClient.Get().CheckException(), true) { }

        /// <summary>
        /// Static, so the native call gets no handle. Each sequence is enumerated twice, once by
        /// Count and once by ToArray. A null or empty sequence becomes a null array with count 0,
        /// while two families become a two-element array with count 2.
        /// </summary>
        public static void PreCache(IEnumerable<string> fallbackFamilyList, IEnumerable<string> extraFamilyList, string localeFamily, bool useThread, bool syncCreation = true)
        {
            int fallbackFamilyListCount = (fallbackFamilyList != null) ? fallbackFamilyList.Count() : 0;
            int extraFamilyListCount = (extraFamilyList != null) ? extraFamilyList.Count() : 0;
            var fallbackFamilyArray = (fallbackFamilyListCount > 0) ? fallbackFamilyList.ToArray() : null;
            var extraFamilyArray = (extraFamilyListCount > 0) ? extraFamilyList.ToArray() : null;

            Interop.FontClient.PreCache(fallbackFamilyArray, fallbackFamilyListCount, extraFamilyArray, extraFamilyListCount, localeFamily, useThread, syncCreation);
            CheckException();
        }

        /// <summary>
        /// Converts font path sequences the same way as PreCache: a null or empty list is sent as a
        /// null array with count 0.
        /// </summary>
        public static void FontPreLoad(IEnumerable<string> fontPathList, IEnumerable<string> memoryFontPathList, bool useThread, bool syncCreation = true)
        {
            int fontPathListCount = (fontPathList != null) ? fontPathList.Count() : 0;
            int memoryFontPathListCount = (memoryFontPathList != null) ? memoryFontPathList.Count() : 0;
            var fontPathArray = (fontPathListCount > 0) ? fontPathList.ToArray() : null;
            var memoryFontPathArray = (memoryFontPathListCount > 0) ? memoryFontPathList.ToArray() : null;

            Interop.FontClient.FontPreLoad(fontPathArray, fontPathListCount, memoryFontPathArray, memoryFontPathListCount, useThread, syncCreation);
            CheckException();
        }

        public bool AddCustomFontDirectory(string path)
        {
            // Returns the native call's boolean result after the native error check.
            return Interop.FontClient.AddCustomFontDirectory(Handle, path).CheckException();
        }
    }
}
