/*
 * Holds a native property value in a SafeHandle; the parameterless constructor owns its pointer,
 * while the second constructor lets the caller decide ownership.
 */
namespace Tizen.UI.NativeHandle
{
    using System;
    using System.Runtime.InteropServices;
    using Tizen.UI.Interop;
    public class PropertyValueHandle : SafeHandle
    {
        public PropertyValueHandle() : base(IntPtr.Zero, true)
        {
        }
        /// <summary>
        /// The base gets IntPtr.Zero and the real pointer is set afterwards; with ownsHandle false,
        /// as Find and GetAt pass, ReleaseHandle never runs and the native value is not deleted.
        /// </summary>
        public PropertyValueHandle(IntPtr handle, bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
            SetHandle(handle);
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
            PropertyValue.DeletePropertyValue(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
