/*
 * Owns a native base-handle pointer through a SafeHandle; a zero pointer is invalid, and release
 * calls Interop.BaseHandle.DeleteBaseHandle and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using System;
    using System.Runtime.InteropServices;
    using Tizen.UI.Interop;
    public class NativeBaseHandle : SafeHandle
    {
        public NativeBaseHandle() : base(IntPtr.Zero, true)
        {
        }
        public override bool IsInvalid
        {
            get
            {
                return handle == IntPtr.Zero;
            }
        }
        protected override bool ReleaseHandle()
        {
            Interop.BaseHandle.DeleteBaseHandle(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
