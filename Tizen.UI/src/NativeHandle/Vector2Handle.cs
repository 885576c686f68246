/*
 * Owns or borrows a native Vector2 through SafeHandle. Release deletes the vector through interop
 * and zeroes the pointer, and a zero pointer is never released.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class Vector2Handle : SafeHandle
    {
        public Vector2Handle() : base(IntPtr.Zero, true)
        {
        }
        /// <summary>
        /// Adopts an existing pointer. When ownsHandle is false, SafeHandle never calls
        /// ReleaseHandle, so the vector is not deleted here.
        /// </summary>
        public Vector2Handle(IntPtr handle, bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
            SetHandle(handle);
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Vector2.DeleteVector2(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
