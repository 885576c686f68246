/*
 * Wraps the native pan-detected signal. Native calls reach WrapperCallback, which forwards the
 * view and gesture pointers to the user callback, and an owned handle is deleted through the pan
 * gesture detector interop.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class PanGestureSignal : Signal<PanGestureSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(IntPtr view, IntPtr gesture);

        public PanGestureSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.PanGestureDetector.DeletePanGestureDetectedSignal(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.PanGestureDetector.PanGestureDetectedSignalConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.PanGestureDetector.PanGestureDetectedSignalDisconnect(handle, callback);
        }

        private void WrapperCallback(IntPtr view, IntPtr gesture)
        {
            // Both pointers pass through as raw IntPtr values, and nothing runs once the weakly
            // held user callback is gone.
            UserCallback?.Invoke(view, gesture);
        }
    }
}
