/*
 * Owns a native Vector4 object through SafeHandle. A zero pointer is invalid, and release deletes
 * the vector through interop and then clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class Vector4Handle : SafeHandle
    {
        public Vector4Handle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Vector4.DeleteVector4(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
