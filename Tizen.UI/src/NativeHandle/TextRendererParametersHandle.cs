/*
 * Owns a native text renderer parameters object for use inside this assembly only. SafeHandle
 * treats zero as invalid, and release deletes the object through interop and then zeroes the
 * pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.NativeHandle
{
    internal class TextRendererParametersHandle : SafeHandle
    {
        public TextRendererParametersHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid
        {
            get { return handle == IntPtr.Zero; }
        }

        protected override bool ReleaseHandle()
        {
            Interop.RendererParameters.DeleteRendererParameters(handle);
            SetHandle(IntPtr.Zero);
            return true;
        }
    }
}
