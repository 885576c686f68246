/*
 * Shared base for application-level signals. Subclasses supply the delegate type and the wrapper
 * callback. This class sends connection, disconnection and deletion of the native signal to the
 * application-signal interop calls.
 */
using System;

namespace Tizen.UI.Internal
{
    internal abstract class ApplicationSignal<T> : Signal<T> where T : System.Delegate
    {
        protected ApplicationSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }
        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.ApplicationSignal.DeleteApplicationSignal(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.ApplicationSignal.Connect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.ApplicationSignal.Disconnect(handle, callback);
        }
    }
}
