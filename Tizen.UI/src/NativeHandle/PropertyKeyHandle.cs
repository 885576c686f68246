/*
 * Owns a native property key through a SafeHandle; a zero pointer is invalid, and release calls
 * Property.DeletePropertyKey and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public class PropertyKeyHandle : SafeHandle
    {
        public PropertyKeyHandle() : base(System.IntPtr.Zero, true)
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
            Property.DeletePropertyKey(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
