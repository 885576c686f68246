/*
 * Wraps the native keyboard-resized signal. WrapperCallback forwards its integer argument
 * unchanged to the user callback, and an owned handle is deleted through the matching
 * keyboard-resized interop call.
 */
using System;
namespace Tizen.UI.Internal
{
    internal class KeyboardResizedSignal : Signal<KeyboardResizedSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(int resized);

        public KeyboardResizedSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.KeyboardResizedSignalType.DeleteKeyboardResizedSignalType(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.KeyboardResizedSignalType.Connect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.KeyboardResizedSignalType.Disconnect(handle, callback);
        }

        private void WrapperCallback(int resized)
        {
            // Nothing runs when the weakly held user callback is gone, and there is no return
            // value to supply.
            UserCallback?.Invoke(resized);
        }
    }
}
