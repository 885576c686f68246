/*
 * Owns a native Rectangle object through SafeHandle. Zero is treated as invalid, and on release
 * the rectangle is deleted through interop and the pointer set to zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class RectangleHandle : SafeHandle
    {
        public RectangleHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Rectangle.DeleteRectangle(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }

}
