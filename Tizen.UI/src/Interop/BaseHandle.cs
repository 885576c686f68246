/*
 * Exposes queries and deletion for native base handles, each taking the handle as a raw pointer.
 * HasBody's bool result is read with the default four-byte native BOOL marshaling.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class BaseHandle
    {
        /// <summary>
        /// Deletes the native handle, so the same pointer must not be passed to the other calls
        /// afterwards.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_BaseHandle_DeleteBaseHandle")]
        internal static extern void DeleteBaseHandle(nint handle);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_BaseHandle_GetObjectPtr")]
        internal static extern nint GetObjectPtr(nint handle);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_BaseHandle_GetBaseObject")]
        internal static extern nint GetBaseObject(nint handle);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_BaseHandle_HasBody")]
        internal static extern bool HasBody(nint handle);
    }
}
