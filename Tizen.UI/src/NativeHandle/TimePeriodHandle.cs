/*
 * Owns a native TimePeriod object through SafeHandle. Zero counts as invalid, and releasing
 * deletes the period through interop and resets the pointer to zero.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    public class TimePeriodHandle : SafeHandle
    {
        public TimePeriodHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.TimePeriod.DeleteTimePeriod(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }

}
