/*
 * Owns a native Renderer object through SafeHandle. A zero pointer is invalid, and releasing
 * deletes the renderer through interop before zeroing the stored pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class RendererHandle : SafeHandle
    {
        public RendererHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Renderer.DeleteRenderer(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }

}
