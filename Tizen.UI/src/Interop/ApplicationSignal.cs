/*
 * Binds connect, disconnect and delete for a native application signal in
 * libdali2-csharp-binder.so. The signal and the callback both cross as raw pointers, so the caller
 * must keep whatever the callback pointer refers to alive while it is connected.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class ApplicationSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationSignal_DeleteApplicationSignal")]
        internal static extern void DeleteApplicationSignal(nint signal);
    }
}
