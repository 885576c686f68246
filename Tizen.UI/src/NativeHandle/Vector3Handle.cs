/*
 * Owns a native Vector3 object through SafeHandle. Zero is invalid, and on release the vector is
 * deleted through interop and the stored pointer set to zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class Vector3Handle : SafeHandle
    {
        public Vector3Handle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Vector3.DeleteVector3(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
