/*
 * Handles a signal whose callbacks receive a string-related data pointer. Callbacks are connected
 * and disconnected by pointer, and the signal is deleted when finished. GetResult and SetResult
 * act on the data pointer, not on the signal.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class StringToVoidSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StringToVoidSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StringToVoidSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        /// <summary>
        /// Unlike the other signal bindings, this entry point is named just Delete.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StringToVoidSignal_Delete")]
        internal static extern void Delete(nint signal);

        /// <summary>
        /// The native text is copied into a managed string by the runtime's default return-value
        /// marshalling.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StringToVoidSignal_GetResult")]
        internal static extern string GetResult(nint data);

        /// <summary>
        /// Writes a result string back through the same data pointer that GetResult reads.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_StringToVoidSignal_SetResult")]
        internal static extern void SetResult(nint data, string result);
    }
}
