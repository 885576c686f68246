/*
 * Binds connect, disconnect and delete for a native status signal, using signal and callback
 * pointers.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class StatusSignalType
    {
        /// <summary>
        /// The callback is a native function pointer. Disconnect must be given the identical value.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StatusSignalType_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StatusSignalType_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        /// <summary>
        /// Frees the signal object, which is a separate step from disconnecting callbacks.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StatusSignalType_DeleteStatusSignalType")]
        internal static extern void DeleteStatusSignalType(nint signal);
    }
}
