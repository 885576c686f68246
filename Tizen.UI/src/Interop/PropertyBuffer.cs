/*
 * Binds a native property buffer whose layout a property map describes. New builds the buffer from
 * the format map, SetData passes in raw data and GetSize reads its size back.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class PropertyBuffer
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyBuffer_New")]
        internal static extern nint New(PropertyMapHandle format);

        /// <summary>
        /// data is a bare pointer, so any managed memory behind it must be pinned or unmanaged for
        /// the whole call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyBuffer_SetData")]
        internal static extern void SetData(nint buffer, nint data, uint size);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyBuffer_GetSize")]
        internal static extern uint GetSize(nint buffer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyBuffer_DeletePropertyBuffer")]
        internal static extern void DeletePropertyBuffer(nint buffer);
    }
}
