/*
 * Forwards the native text label anchor-clicked signal to the managed view that raised it. Connect
 * and Disconnect attach or detach one shared static callback on a given handle, and each firing
 * finds the view by actor id and checks it against ILabelSignalHandler.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticTextLabelAnchorClickedSignal
    {
        public delegate void SignalDelegate(IntPtr view, IntPtr href, uint hrefLength);

        /// <summary>
        /// Kept in a static field so the delegate behind s_callbackPtr stays reachable while native
        /// code may still call it.
        /// </summary>
        private static SignalDelegate s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.TextLabel.TextLabelSignalConnect(Interop.TextLabel.AnchorClickedSignal(handle), GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.TextLabel.TextLabelSignalDisconnect(Interop.TextLabel.AnchorClickedSignal(handle), GetNativeCallbackPtr());
        }

        private static IntPtr GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnAnchorClickedSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static void OnAnchorClickedSignal(IntPtr view, IntPtr href, uint hrefLength)
        {
            var id = Interop.Actor.GetId(view);
            var handler = View.FindViewById(id) as ILabelSignalHandler;
            handler?.OnAnchorClickedSignal(view, href, hrefLength);
        }
    }
}
