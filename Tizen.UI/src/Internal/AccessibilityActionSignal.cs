/*
 * Lets a managed callback answer a control's native accessibility-action signal. The constructor
 * gets the signal from the control handle. Connect and Disconnect pass the native callback pointer
 * to the accessibility-signal interop calls.
 */
namespace Tizen.UI.Internal
{
    internal class AccessibilityActionSignal : Signal<AccessibilityActionSignal.SignalDelegate>
    {
        public delegate bool SignalDelegate(System.IntPtr handle);
        public AccessibilityActionSignal(global::System.IntPtr handle) : base(Interop.ControlDevel.DaliToolkitDevelControlAccessibilityActionSignal(handle), false)
        {
        }

        protected override void Connect(System.IntPtr handle, System.IntPtr callback)
        {
            Interop.AccessibilityActionSignal.Connect(handle, callback);
        }

        protected override void Disconnect(System.IntPtr handle, System.IntPtr callback)
        {
            Interop.AccessibilityActionSignal.Disconnect(handle, callback);
        }

        /// <summary>
        /// Deletes nothing. The signal was taken with ownsHandle false, and this override makes no
        /// native call even if asked.
        /// </summary>
        protected override void ReleaseHandle(System.IntPtr handle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        private bool WrapperCallback(global::System.IntPtr handle)
        {
            // With no user callback attached, the action returns false.
            return UserCallback?.Invoke(handle) ?? false;
        }


    }
}
