/*
 * Adapts a native timer signal to the generic Signal base, supplying the wrapper delegate and the
 * native connect, disconnect and delete calls.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class TimerSignal : Signal<TimerSignal.SignalDelegate>
    {
        public delegate bool SignalDelegate();

        public TimerSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Timer.DeleteTimerSignalType(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.Timer.TimerSignalTypeConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.Timer.TimerSignalTypeDisconnect(handle, callback);
        }

        private bool WrapperCallback()
        {
            // Returns false to native code when no user callback is set; otherwise returns the
            // callback's own result.
            return UserCallback?.Invoke() ?? false;
        }
    }
}
