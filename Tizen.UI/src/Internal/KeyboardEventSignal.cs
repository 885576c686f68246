/*
 * Wraps a native keyboard event signal whose callback returns a pointer back to native code.
 * Native calls reach WrapperCallback, which passes the input method context and event data to the
 * user callback and returns its result; an owned native signal is deleted through the keyboard
 * event signal interop.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class KeyboardEventSignal : Signal<KeyboardEventSignal.SignalDelegate>
    {
        public delegate IntPtr SignalDelegate(IntPtr inputMethodContext, IntPtr eventData);

        public KeyboardEventSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.KeyboardEventSignalType.DeleteKeyboardEventSignalType(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.KeyboardEventSignalType.Connect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.KeyboardEventSignalType.Disconnect(handle, callback);
        }

        private IntPtr WrapperCallback(IntPtr inputMethodContext, IntPtr eventData)
        {
            SignalDelegate? userCallback = UserCallback;
            // If the user callback was never set or has already been collected, IntPtr.Zero goes
            // back to native code as the result.
            if (userCallback == null)
            {
                return IntPtr.Zero;
            }
            return userCallback(inputMethodContext, eventData);
        }
    }
}
