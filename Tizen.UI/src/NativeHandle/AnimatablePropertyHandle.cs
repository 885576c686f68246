/*
 * Owns a native property pointer through a SafeHandle that treats zero as invalid and deletes it
 * with Property.DeleteProperty on release; InvalidIndex exposes the constant -1 alongside it.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public class AnimatablePropertyHandle : SafeHandle
    {
        public const int InvalidIndex = -1;
        public AnimatablePropertyHandle() : base(System.IntPtr.Zero, true)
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
            Property.DeleteProperty(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
