/*
 * Reaches the native font client. Get returns the client pointer for AddCustomFontDirectory, while
 * PreCache and FontPreLoad take no client and pass font family names or paths as string arrays.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class FontClient
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FontClient_Get")]
        internal static extern nint Get();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FontClient_AddCustomFontDirectory")]
        internal static extern bool AddCustomFontDirectory(nint fontClient, string path);

        /// <summary>
        /// Each string array goes with a separate count because the native side receives only a
        /// pointer to string pointers. Each count must not exceed the length of its array.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FontClient_PreCache")]
        internal static extern void PreCache(string[] fallbackFamilies, int fallbackCount, string[] extraFamilies, int extraCount, string localeFamily, bool useThread, bool syncCreation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FontClient_FontPreLoad")]
        internal static extern void FontPreLoad(string[] fontPaths, int fontPathCount, string[] memoryFontPaths, int memoryFontPathCount, bool useThread, bool syncCreation);
    }
}
