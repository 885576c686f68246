/*
 * Declares native calls that create a window blur description from a blur type and two radii, and
 * delete one given its raw pointer.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class WindowBlurInfo
    {
        /// <summary>
        /// The result comes back wrapped in WindowBlurHandle rather than as a bare pointer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowBlurInfo_New")]
        internal static extern WindowBlurHandle New(int blurType, int blurRadius, int backgroundCornerRadius);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowBlurInfo_DeleteWindowBlurInfo")]
        internal static extern void DeleteWindowBlurInfo(nint blurInfo);
    }
}
