/*
 * Adapts the native tap-gesture-detected signal to the generic Signal base. It supplies the
 * wrapper delegate and the native connect, disconnect and delete calls, and the wrapper forwards
 * each view and gesture pointer to the user callback.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class TapGestureSignal : Signal<TapGestureSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(IntPtr view, IntPtr gesture);

        public TapGestureSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.TapGestureDetectedSignal.DeleteTapGestureDetectedSignal(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.TapGestureDetectedSignal.Connect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.TapGestureDetectedSignal.Disconnect(handle, callback);
        }

        private void WrapperCallback(IntPtr view, IntPtr gesture)
        {
            // Does nothing when no user callback has been set.
            UserCallback?.Invoke(view, gesture);
        }
    }
}
