/*
 * Binds connect, disconnect and delete for a native signal that carries no arguments, using a
 * signal pointer obtained elsewhere and a raw callback pointer. Disconnect expects the same
 * callback pointer that was used to connect.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class VoidSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VoidSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VoidSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VoidSignal_Delete")]
        internal static extern void Delete(nint signal);
    }
}
