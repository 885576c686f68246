/*
 * Owns a native pair of 16-bit unsigned values, internal to the assembly. A zero pointer is
 * invalid, and release deletes the pair through interop and clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    internal class UInt16PairHandle : SafeHandle
    {
        public UInt16PairHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.Uint16Pair.DeleteUint16Pair(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
