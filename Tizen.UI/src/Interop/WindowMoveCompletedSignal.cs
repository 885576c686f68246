/*
 * Binds native calls for the move-completed signal of a window. GetSignal turns a window handle
 * into the signal pointer that the other three calls take: Connect, Disconnect and DeleteSignal.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class WindowMoveCompletedSignal
    {
        /// <summary>
        /// Returns a bare pointer with no managed owner, so the caller decides when DeleteSignal
        /// runs.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowMoveCompletedSignal_GetSignal")]
        internal static extern nint GetSignal(nint window);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowMoveCompletedSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowMoveCompletedSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowMoveCompletedSignal_DeleteSignal")]
        internal static extern void DeleteSignal(nint signal);
    }
}
