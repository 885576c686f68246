/*
 * Binds native calls for the visibility-changed signal of a window. GetSignal returns the signal
 * pointer for a window handle, and Connect, Disconnect and DeleteSignal all take that pointer as
 * their first argument.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class WindowVisibilityChangedSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowVisibilityChangedSignal_GetSignal")]
        internal static extern nint GetSignal(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowVisibilityChangedSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowVisibilityChangedSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        /// <summary>
        /// Once deleted, the signal pointer must not reach Connect or Disconnect again.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowVisibilityChangedSignal_DeleteSignal")]
        internal static extern void DeleteSignal(nint signal);
    }
}
