/*
 * Binds native calls for the resize-completed signal of a window. GetSignal looks up the signal
 * pointer from a window handle, and the remaining calls attach a callback pointer, detach it, or
 * delete the signal.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class WindowResizeCompletedSignal
    {
        /// <summary>
        /// Returns a bare pointer with no managed owner, so its lifetime is whatever the caller
        /// does with DeleteSignal.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowResizeCompletedSignal_GetSignal")]
        internal static extern nint GetSignal(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowResizeCompletedSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowResizeCompletedSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowResizeCompletedSignal_DeleteSignal")]
        internal static extern void DeleteSignal(nint signal);
    }
}
