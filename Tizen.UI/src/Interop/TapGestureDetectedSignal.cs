/*
 * Binds connect, disconnect and delete for the signal that a tap gesture detector emits.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class TapGestureDetectedSignal
    {
        /// <summary>
        /// Expects the signal pointer that TapGestureDetector.DetectedSignal returns, and a native
        /// callback pointer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetectedSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetectedSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        /// <summary>
        /// Deletes the signal object. Disconnecting callbacks is a separate call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetectedSignal_DeleteTapGestureDetectedSignal")]
        internal static extern void DeleteTapGestureDetectedSignal(nint signal);
    }
}
