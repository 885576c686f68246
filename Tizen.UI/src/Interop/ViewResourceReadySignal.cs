/*
 * Connects or disconnects a raw callback pointer on a resource-ready signal pointer, such as the
 * one View.ResourceReadySignal returns. Disconnect takes the same two pointers as Connect.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class ViewResourceReadySignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewResourceReadySignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewResourceReadySignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);
    }
}
