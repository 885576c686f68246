/*
 * Owns a native degree value through a SafeHandle; a zero pointer is invalid, and release calls
 * Degree.DeleteDegree and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public class DegreeHandle : SafeHandle
    {
        public DegreeHandle() : base(System.IntPtr.Zero, true)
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
            Degree.DeleteDegree(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
