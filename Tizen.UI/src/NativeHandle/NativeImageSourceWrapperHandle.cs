/*
 * Owns a native image source pointer through a SafeHandle; a zero pointer is invalid, and release
 * calls NativeImageSource.Delete and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public class NativeImageSourceWrapperHandle : SafeHandle
    {
        public NativeImageSourceWrapperHandle() : base(System.IntPtr.Zero, true)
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
            NativeImageSource.Delete(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
