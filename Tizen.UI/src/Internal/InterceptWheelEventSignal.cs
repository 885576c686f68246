/*
 * A wheel event signal that attaches to the intercept-wheel actor signal instead of the ordinary
 * one; only Connect and Disconnect are overridden, so construction and callback dispatch stay with
 * WheelEventSignal.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class InterceptWheelEventSignal : WheelEventSignal
    {
        public InterceptWheelEventSignal(View view) : base(view, false)
        {
        }

        public InterceptWheelEventSignal(Layer layer) : base(layer, false)
        {
        }

        public InterceptWheelEventSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.ActorSignal.InterceptWheelConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.ActorSignal.InterceptWheelDisconnect(handle, callback);
        }
    }
}
