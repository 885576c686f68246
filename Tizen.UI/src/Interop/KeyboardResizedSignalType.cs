/*
 * Binds connect, disconnect and delete for a native keyboard-resized signal. Both arguments are
 * raw pointers, and once DeleteKeyboardResizedSignalType runs, the signal pointer must not reach
 * Connect or Disconnect again.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class KeyboardResizedSignalType
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyboardResizedSignalType_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyboardResizedSignalType_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyboardResizedSignalType_DeleteKeyboardResizedSignalType")]
        internal static extern void DeleteKeyboardResizedSignalType(nint signal);
    }
}
