/*
 * Shared base for touch signals: it wraps the user callback and returns its result, or false when
 * none is set, and leaves connect and disconnect to subclasses.
 */
using System;

namespace Tizen.UI.Internal
{
    internal abstract class TouchEventSignal : Signal<TouchEventSignal.SignalDelegate>
    {
        public delegate bool SignalDelegate(IntPtr view, IntPtr eventArgs);

        public TouchEventSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        /// <summary>
        /// Releasing this signal leaves the native handle untouched.
        /// </summary>
        protected override void ReleaseHandle(IntPtr handle)
        {
            // Do nothing.
        }

        private bool WrapperCallback(IntPtr view, IntPtr eventArgs)
        {
            return UserCallback?.Invoke(view, eventArgs) ?? false;
        }
    }
}
