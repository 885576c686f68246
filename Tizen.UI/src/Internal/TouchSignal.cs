/*
 * Touch signal bound to an object's handle or, for a window, to its default layer, passing false
 * for ownership. Connecting and disconnecting go through the actor touch interop.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class TouchSignal : TouchEventSignal
    {
        public TouchSignal(NObject nObject) : base(nObject.Handle, false)
        {
        }

        public TouchSignal(Window window) : base(window.DefaultLayer.Handle, false)
        {
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.ActorSignal.TouchConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.ActorSignal.TouchDisconnect(handle, callback);
        }
    }
}
