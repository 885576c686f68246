/*
 * Registers a managed callback that the native window later calls with a frame id.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class WindowInternal
    {
        /// <summary>
        /// This delegate is marshalled to a function pointer, so the caller must keep it referenced
        /// until it is called.
        /// </summary>
        internal delegate void FrameRenderedCallback(int frameId);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowInternal_AddFrameRenderedCallback")]
        internal static extern void AddFrameRenderedCallback(nint window, FrameRenderedCallback callback, int frameId);
    }
}
