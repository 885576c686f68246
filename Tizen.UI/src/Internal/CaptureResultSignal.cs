/*
 * Wraps a native capture-result signal whose handle the caller supplies. Each result's handle and
 * integer state are forwarded to the managed callback, and connection goes through the capture
 * interop calls.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class CaptureResultSignal : Signal<CaptureResultSignal.SignalDelegate>
    {
        public CaptureResultSignal(global::System.IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        /// <summary>
        /// Deletes nothing whatever ownsHandle says, so the native signal's lifetime stays with the
        /// code that created it.
        /// </summary>
        protected override void ReleaseHandle(global::System.IntPtr handle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        public delegate void SignalDelegate(global::System.IntPtr handle, int state);

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.Capture.SignalConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.Capture.SignalDisconnect(handle, callback);
        }

        private void WrapperCallback(IntPtr handle, int state)
        {
            UserCallback?.Invoke(handle, state);
        }


    }
}
