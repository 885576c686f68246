/*
 * Binds connect, disconnect and delete for a native resize signal, given a signal pointer and a
 * native callback pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class ResizeSignal
    {
        /// <summary>
        /// The callback is a native function pointer. Disconnect needs that same pointer value to
        /// undo the connection.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ResizeSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ResizeSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        /// <summary>
        /// Frees the signal object itself, separately from disconnecting callbacks.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ResizeSignal_DeleteResizeSignal")]
        internal static extern void DeleteResizeSignal(nint signal);
    }
}
