/*
 * Builds native geometry: New returns a pointer that every other call takes. Vertex buffers are
 * added and removed by uint value, the index buffer is set from a ushort array, the type is read
 * and set as an int, and DeleteGeometry releases the geometry.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Geometry
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_New")]
        internal static extern nint New();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_AddVertexBuffer")]
        internal static extern uint AddVertexBuffer(nint geometry, nint vertexBuffer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_RemoveVertexBuffer")]
        internal static extern void RemoveVertexBuffer(nint geometry, uint index);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_GetNumberOfVertexBuffers")]
        internal static extern uint GetNumberOfVertexBuffers(nint geometry);

        /// <summary>
        /// The array is pinned and passed as a pointer to its first element. count tells the native
        /// side how many indices to read, so it must not exceed indices.Length.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_SetIndexBuffer")]
        internal static extern void SetIndexBuffer(nint geometry, ushort[] indices, uint count);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_GetType")]
        internal static extern int GetType(nint geometry);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_SetType")]
        internal static extern void SetType(nint geometry, int type);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Geometry_DeleteGeometry")]
        internal static extern void DeleteGeometry(nint geometry);
    }
}
