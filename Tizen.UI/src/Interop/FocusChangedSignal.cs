/*
 * Connects and disconnects a raw callback pointer on a native focus-changed signal and deletes the
 * signal. The signal argument matches the nint returned by FocusManager.FocusChangedSignal.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class FocusChangedSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusChangedSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusChangedSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusChangedSignal_DeleteFocusChangedSignal")]
        internal static extern void DeleteFocusChangedSignal(nint signal);
    }
}
