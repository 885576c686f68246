/*
 * Wraps the native pinch-detected signal. WrapperCallback hands the view and gesture pointers to
 * the user callback, and an owned handle is deleted through the pinch gesture interop.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class PinchGestureSignal : Signal<PinchGestureSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(IntPtr view, IntPtr gesture);

        public PinchGestureSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.PinchGesture.DeletePinchGestureDetectedSignal(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.PinchGesture.PinchGestureDetectedSignalConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.PinchGesture.PinchGestureDetectedSignalDisconnect(handle, callback);
        }

        private void WrapperCallback(IntPtr view, IntPtr gesture)
        {
            // The pointers are not wrapped here, and the call is skipped when the weakly held user
            // callback has been collected.
            UserCallback?.Invoke(view, gesture);
        }
    }
}
