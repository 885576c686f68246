/*
 * Owns a native geometry pointer through a SafeHandle; a zero pointer is invalid, and release
 * calls Geometry.DeleteGeometry and then zeroes the pointer.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public class GeometryHandle : SafeHandle
    {
        public GeometryHandle() : base(System.IntPtr.Zero, true)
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
            Geometry.DeleteGeometry(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
