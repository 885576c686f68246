/*
 * Owns a native pointer that is released through the generic BaseHandle.DeleteBaseHandle rather
 * than a type-specific delete, then zeroed; a zero pointer counts as invalid.
 */
namespace Tizen.UI.NativeHandle
{
    using System.Runtime.InteropServices;
    using Tizen.UI.Interop;
    internal class GaussianBlurEffectHandle : SafeHandle
    {
        public GaussianBlurEffectHandle() : base(System.IntPtr.Zero, true)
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
            Tizen.UI.Interop.BaseHandle.DeleteBaseHandle(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
