/*
 * Passes the application's app-control signal, taken from the native application handle, to a
 * managed callback. The callback receives the application pointer and an untyped payload pointer.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class AppControlSignal : ApplicationSignal<AppControlSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(IntPtr application, IntPtr voidp);

        public AppControlSignal(IntPtr daliAppHandle) : base(
            NDalicPINVOKE.ApplicationAppControlSignal(daliAppHandle), false)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
           return new SignalDelegate(WrapperCallback);
        }

        private void WrapperCallback(IntPtr application, IntPtr voidp)
        {            
            // Both pointers are forwarded unchanged. With no user callback set, nothing happens.
            UserCallback?.Invoke(application, voidp);           
        }

    }
}
