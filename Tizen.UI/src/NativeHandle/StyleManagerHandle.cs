/*
 * Owns a native StyleManager object through SafeHandle. A zero pointer is invalid, and on release
 * the object is deleted through interop and the stored pointer zeroed.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class StyleManagerHandle : SafeHandle
    {
        public StyleManagerHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.StyleManager.DeleteStyleManager(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
