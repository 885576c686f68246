/*
 * Base for signals whose native callback takes one pointer. WrapperCallback forwards that pointer
 * to the user callback if it is still alive, and the native calls are left to subclasses.
 */
using System;

namespace Tizen.UI.Internal
{
    internal abstract class SingleIntPtrSignal : Signal<SingleIntPtrSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(IntPtr handle);


        public SingleIntPtrSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        private void WrapperCallback(IntPtr handle)
        {
            UserCallback?.Invoke(handle);
        }
    }
}
