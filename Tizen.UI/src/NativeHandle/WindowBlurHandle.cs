/*
 * Owns a native window blur info object through SafeHandle. Zero counts as invalid, and on release
 * the object is deleted through interop and the stored pointer is zeroed.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class WindowBlurHandle : SafeHandle
    {
        public WindowBlurHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.WindowBlurInfo.DeleteWindowBlurInfo(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }

}
