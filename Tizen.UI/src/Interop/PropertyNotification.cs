/*
 * Binds a native property notification by raw pointer, covering reading its notify signal, setting
 * its notify mode as a plain int and deleting it.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class PropertyNotification
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyNotification_NotifySignal")]
        internal static extern nint NotifySignal(nint notification);

        /// <summary>
        /// mode is an untyped int, so any managed enum has to be cast to it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyNotification_SetNotifyMode")]
        internal static extern void SetNotifyMode(nint notification, int mode);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyNotification_DeletePropertyNotification")]
        internal static extern void DeletePropertyNotification(nint notification);
    }
}
