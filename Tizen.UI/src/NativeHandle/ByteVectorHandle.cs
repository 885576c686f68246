/*
 * Owns a native unsigned-char vector pointer, treating zero as invalid and freeing it on release
 * through VectorUnsignedChar.DeleteVectorUnsignedChar before zeroing the stored pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System;
    using System.Runtime.InteropServices;
    public class ByteVectorHandle : SafeHandle
    {
        public ByteVectorHandle() : base(IntPtr.Zero, true)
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
            VectorUnsignedChar.DeleteVectorUnsignedChar(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
