/*
 * Owns a native int32 pair through a SafeHandle; a zero pointer is invalid, and release calls
 * Int32Pair.DeleteInt32Pair and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    internal class Int32PairHandle : SafeHandle
    {
        public Int32PairHandle() : base(System.IntPtr.Zero, true)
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
            Int32Pair.DeleteInt32Pair(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
