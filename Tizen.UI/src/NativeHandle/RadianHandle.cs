/*
 * Owns a native Radian object through SafeHandle. A zero pointer counts as invalid, and release
 * deletes the object through interop and then zeroes the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class RadianHandle : SafeHandle
    {
        public RadianHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Radian.DeleteRadian(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }

}
