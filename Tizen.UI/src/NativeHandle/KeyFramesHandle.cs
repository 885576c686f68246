/*
 * Owns a native key-frames pointer through a SafeHandle; a zero pointer is invalid, and release
 * calls KeyFrames.DeleteKeyFrames and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public class KeyFramesHandle : SafeHandle
    {
        public KeyFramesHandle() : base(System.IntPtr.Zero, true)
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
            KeyFrames.DeleteKeyFrames(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
