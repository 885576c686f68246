/*
 * Connects and disconnects a raw callback pointer on a native key event signal and deletes the
 * signal. Because the callback is a bare pointer, the caller must keep whatever it refers to alive
 * while it is connected.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class KeyEventSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyEventSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyEventSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyEventSignal_DeleteKeyEventSignal")]
        internal static extern void DeleteKeyEventSignal(nint signal);
    }
}
