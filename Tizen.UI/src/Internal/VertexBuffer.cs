/*
 * Wraps a native property buffer for vertex data. The public constructor turns a name-to-type
 * dictionary into a native property map. The protected constructor creates the buffer from that
 * map, then disposes the map. SetData fills the buffer from a raw pointer, or marshals an array of
 * structs into temporary unmanaged memory first.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    public class VertexBuffer : NObject
    {
        public VertexBuffer(IDictionary<string, DaliPropertyType> format) : this(CreateFormat(format))
        {
        }

        protected VertexBuffer(PropertyMapHandle format) : this(Interop.PropertyBuffer.New(format).CheckException(), true)
        {
            // Runs after the chained constructor has created the native buffer from the map, so
            // the map is disposed only once it has been used. The null-conditional skips a null
            // map.
            format?.Dispose();
        }

        protected VertexBuffer(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        public void SetData(IntPtr data, int size)
        {
            Interop.PropertyBuffer.SetData(Handle, data, (uint)size);
            NativeHandleExtensions.CheckException();
        }

        public void SetData<T>(T[] vertices) where T : struct
        {
            // Null and empty arrays both throw ArgumentNullException before any memory is
            // allocated.
            if (vertices == null || vertices.Length == 0)
            {
                throw new ArgumentNullException(nameof(vertices));
            }

            var stride = Marshal.SizeOf<T>();
            // Size is stride times count: a 20-byte struct and 4 vertices give 80 bytes. checked
            // makes an overflowing product throw OverflowException instead of wrapping.
            var vertexDataBuffer = Marshal.AllocHGlobal(checked(stride * vertices.Length));
            try
            {
                for (var i = 0; i < vertices.Length; i++)
                {
                    // Loop through each supplied vertex and copy data into vertex buffer memory
                    var vertex = vertices[i];
                    // Vertex i is written at offset i * stride, so with a 20-byte stride, vertex 2
                    // starts at byte 40.
                    Marshal.StructureToPtr(vertex, vertexDataBuffer + i * stride, true);
                }

                SetData(vertexDataBuffer, vertices.Length);
            }
            finally
            {
                // The temporary block is freed even if marshalling or the native call throws.
                Marshal.FreeHGlobal(vertexDataBuffer);
            }
        }

        public uint GetSize()
        {
            return Interop.PropertyBuffer.GetSize(Handle).CheckException();
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.PropertyBuffer.DeletePropertyBuffer(handle);
        }

        private static PropertyMapHandle CreateFormat(IDictionary<string, DaliPropertyType> format)
        {
            var handle = Interop.PropertyMap.NewPropertyMap();
            // Adds each key with its type as an int, in the dictionary's own enumeration order. A
            // null dictionary throws when enumerated.
            foreach (var kvp in format)
            {
                handle.Add(kvp.Key, (int)kvp.Value);
            }

            return handle;
        }
    }
}
