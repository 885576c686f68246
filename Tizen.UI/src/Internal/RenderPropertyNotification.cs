/*
 * Wraps a native property notification and turns its notify signal into the UpdateAction callback.
 * The constructor connects OnUpdate to a non-owned notify signal and registers that signal with
 * the native holder; Dispose removes it and disposes it before the base dispose runs.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class RenderPropertyNotification : NObject
    {
        private RenderPropertyNotificationSignal? _signal;
        public RenderPropertyNotification(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
            _signal = new RenderPropertyNotificationSignal(Interop.PropertyNotification.NotifySignal(Handle), false);
            _signal.Connect(this.AddToObjectHolder(new SingleIntPtrSignal.SignalDelegate(OnUpdate)));
            AddToNativeHolder(_signal);
            Interop.PropertyNotification.SetNotifyMode(Handle, 1);
        }

        public Action? UpdateAction { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                RemoveFromHolder(_signal);
                _signal?.Dispose();
                _signal = null;
            }

            base.Dispose(disposing);
        }


        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.PropertyNotification.DeletePropertyNotification(handle);
        }

        /// <summary>
        /// The pointer argument is ignored, and with no UpdateAction set a notification does
        /// nothing.
        /// </summary>
        private void OnUpdate(IntPtr _)
        {
            UpdateAction?.Invoke();
        }
    }
}
