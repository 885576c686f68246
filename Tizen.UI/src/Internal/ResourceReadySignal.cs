/*
 * Resource-ready signal attached directly to a view's own native handle, which the public
 * constructor never owns. ReleaseHandle is empty, so disposal does no native work beyond the
 * disconnect step.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class ResourceReadySignal : SingleIntPtrSignal
    {
        public ResourceReadySignal(NObject view) : base(view.Handle, false)
        {
        }

        protected ResourceReadySignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.ViewSignal.ResourceReadyConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.ViewSignal.ResourceReadyDisconnect(handle, callback);
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            // no need to release
        }
    }
}
