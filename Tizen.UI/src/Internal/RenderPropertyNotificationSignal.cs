/*
 * Single-pointer signal used for property notify signals. Connect, disconnect and release all go
 * through the Interop.Animation signal functions, and release runs only when the handle is owned.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class RenderPropertyNotificationSignal : SingleIntPtrSignal
    {
        public RenderPropertyNotificationSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Animation.DeleteAnimationSignal(handle);
        }

        protected override void Connect(IntPtr handle, IntPtr callback)
        {
            Interop.Animation.AnimationSignalConnect(handle, callback);
        }

        protected override void Disconnect(IntPtr handle, IntPtr callback)
        {
            Interop.Animation.AnimationSignalDisconnect(handle, callback);
        }
    }
}
