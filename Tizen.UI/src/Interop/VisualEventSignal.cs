/*
 * Creates a visual event signal tied to a view and connects or disconnects raw callback pointers
 * on it. The nint that NewWithView returns is the signal argument that Connect, Disconnect and
 * Delete take. Delete is the matching release entry point.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class VisualEventSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualEventSignal_NewWithView")]
        internal static extern nint NewWithView(nint view);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualEventSignal_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualEventSignal_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualEventSignal_Delete")]
        internal static extern void Delete(nint signal);
    }
}
