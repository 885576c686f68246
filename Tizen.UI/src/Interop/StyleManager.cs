/*
 * Fetches the native style manager and sets the image URL used for broken images, selected by
 * type.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class StyleManager
    {
        /// <summary>
        /// Returns a typed handle, which SetBrokenImageUrl takes directly.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StyleManager_Get")]
        internal static extern StyleManagerHandle Get();

        /// <summary>
        /// Type is an unsigned int selector, so a separate URL can be registered for each value.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StyleManager_SetBrokenImageUrl")]
        internal static extern void SetBrokenImageUrl(StyleManagerHandle styleManager, uint type, string url);

        /// <summary>
        /// Takes the raw pointer, not the StyleManagerHandle that Get returns.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StyleManager_DeleteStyleManager")]
        internal static extern void DeleteStyleManager(nint styleManager);
    }
}
