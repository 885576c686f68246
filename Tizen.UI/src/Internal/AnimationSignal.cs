/*
 * Adapts the native animation signal to the single-pointer signal base. Connecting, disconnecting
 * and deleting the signal all go to the animation interop calls.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class AnimationSignal : SingleIntPtrSignal
    {
        public AnimationSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        /// <summary>
        /// Deletes the native animation signal object for the given raw handle.
        /// </summary>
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
