/*
 * Wraps the native rotation-detected signal. WrapperCallback forwards the view and gesture
 * pointers to the user callback, and an owned handle is deleted through the rotation gesture
 * interop.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class RotationGestureSignal : Signal<RotationGestureSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(IntPtr view, IntPtr gesture);

        public RotationGestureSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.RotationGesture.DeleteRotationGestureDetectedSignal(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.RotationGesture.RotationGestureDetectedSignalConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.RotationGesture.RotationGestureDetectedSignalDisconnect(handle, callback);
        }

        private void WrapperCallback(IntPtr view, IntPtr gesture)
        {
            // Both pointers pass through as raw IntPtr values, and nothing runs once the weakly
            // held user callback has been collected.
            UserCallback?.Invoke(view, gesture);
        }
    }
}
