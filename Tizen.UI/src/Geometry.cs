/*
 * Wraps a native geometry object. The parameterless constructor creates a new native geometry and
 * owns it, and ReleaseHandle frees the handle through the native delete call. Vertex buffers are
 * added and then removed by index, and an index buffer is set from a ushort array. The geometry
 * type is stored natively as an int and cast to and from GeometryType. Every method except
 * ReleaseHandle checks for a pending native exception after its call.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using NativeHandle = Tizen.UI.NativeHandle;

namespace Tizen.UI;

public class Geometry : NObject
{
    /// <summary>
    /// Passing true makes this wrapper the owner, so ReleaseHandle will delete the native geometry.
    /// </summary>
    public Geometry() : this(Interop.Geometry.New().CheckException(), true)
    {
    }

    public Geometry(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    public uint AddVertexBuffer(VertexBuffer vertexBuffer)
    {
        return Interop.Geometry.AddVertexBuffer(Handle, vertexBuffer).CheckException();
    }

    public uint GetNumberOfVertexBuffers()
    {
        return Interop.Geometry.GetNumberOfVertexBuffers(Handle).CheckException();
    }

    public void RemoveVertexBuffer(uint index)
    {
        // The native remove call returns nothing, so the pending-exception check runs as a
        // separate call instead of being chained.
        Interop.Geometry.RemoveVertexBuffer(Handle, index);
        NativeHandle.NativeHandleExtensions.CheckException();
    }

    public void SetIndexBuffer(ushort[] indices, uint count)
    {
        Interop.Geometry.SetIndexBuffer(Handle, indices, count);
        NativeHandle.NativeHandleExtensions.CheckException();
    }

    public GeometryType GeometryType
    {
        get
        {
            // The native int is cast straight to GeometryType, and the setter casts back with
            // (int).
            return (GeometryType)Interop.Geometry.GetType(Handle).CheckException();
        }
        set
        {
            Interop.Geometry.SetType(Handle, (int)value);
            NativeHandle.NativeHandleExtensions.CheckException();
        }
    }

    protected override void ReleaseHandle(nint handle)
    {
        Interop.Geometry.DeleteGeometry(handle);
    }
}
