/*
 * Binds connect, disconnect and delete for a native keyboard event signal. Both arguments are raw
 * pointers, so disconnect must receive the same callback pointer that was used to connect.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class KeyboardEventSignalType
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyboardEventSignalType_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyboardEventSignalType_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_KeyboardEventSignalType_DeleteKeyboardEventSignalType")]
        internal static extern void DeleteKeyboardEventSignalType(nint signal);
    }
}
