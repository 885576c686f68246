/*
 * Reads and writes native properties on any handle by int index, with values crossing as typed
 * PropertyValueHandle objects. RegisterProperty adds a named property and returns an int. A
 * property notification is added with a PropertyConditionHandle and removed by the raw pointer
 * that AddPropertyNotification returned.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Handle
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Handle_SetProperty")]
        internal static extern void SetProperty(nint handle, int index, PropertyValueHandle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Handle_GetProperty")]
        internal static extern PropertyValueHandle GetProperty(nint handle, int index);

        /// <summary>
        /// The type comes back as a plain int rather than a managed enum.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Handle_GetPropertyType")]
        internal static extern int GetPropertyType(nint handle, int index);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Handle_RegisterProperty")]
        internal static extern int RegisterProperty(nint handle, string name, PropertyValueHandle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Handle_AddPropertyNotification")]
        internal static extern nint AddPropertyNotification(nint handle, int index, PropertyConditionHandle condition);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Handle_RemovePropertyNotification")]
        internal static extern void RemovePropertyNotification(nint handle, nint notification);
    }
}
