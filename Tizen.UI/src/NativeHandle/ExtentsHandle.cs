/*
 * Owns a native extents value through a SafeHandle; a zero pointer is invalid, and release calls
 * Extents.DeleteExtents and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public class ExtentsHandle : SafeHandle
    {
        public ExtentsHandle() : base(System.IntPtr.Zero, true)
        {
        }
        public override bool IsInvalid
        {
            get
            {
                return handle == System.IntPtr.Zero;
            }
        }
        protected override bool ReleaseHandle()
        {
            Extents.DeleteExtents(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
