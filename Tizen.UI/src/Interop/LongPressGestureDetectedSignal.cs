/*
 * Connects and disconnects a raw callback pointer on a native long-press detected signal and
 * deletes the signal. The signal argument matches the nint that
 * LongPressGestureDetector.DetectedSignal returns.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class LongPressGestureDetectedSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGestureDetectedSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGestureDetectedSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        /// <summary>
        /// After deletion, the signal pointer is no longer valid for Connect or Disconnect.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGestureDetectedSignal_DeleteLongPressGestureDetectedSignal")]
        internal static extern void DeleteLongPressGestureDetectedSignal(nint signal);
    }
}
