/*
 * Creates native extents, either with default values or from start, end, top and bottom, reads
 * each side back and deletes them. Creation returns a typed ExtentsHandle that the getters take,
 * while DeleteExtents takes the raw pointer.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Extents
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Extents_NewExtents")]
        internal static extern ExtentsHandle NewExtents();

        /// <summary>
        /// Shares its managed name with the default overload above but binds a separate entry
        /// point. Each side is a ushort, so the values range from 0 to 65535.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Extents_NewExtents_Values")]
        internal static extern ExtentsHandle NewExtents(ushort start, ushort end, ushort top, ushort bottom);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Extents_StartGet")]
        internal static extern ushort StartGet(ExtentsHandle extents);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Extents_EndGet")]
        internal static extern ushort EndGet(ExtentsHandle extents);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Extents_TopGet")]
        internal static extern ushort TopGet(ExtentsHandle extents);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Extents_BottomGet")]
        internal static extern ushort BottomGet(ExtentsHandle extents);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Extents_DeleteExtents")]
        internal static extern void DeleteExtents(nint extents);
    }
}
