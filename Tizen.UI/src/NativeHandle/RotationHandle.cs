/*
 * Owns a native Rotation object through SafeHandle. Zero counts as invalid, and release deletes
 * the rotation through interop and then clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class RotationHandle : SafeHandle
    {
        public RotationHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Rotation.DeleteRotation(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }

}
