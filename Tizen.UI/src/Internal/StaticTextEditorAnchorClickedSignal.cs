/*
 * Forwards the native text editor anchor-clicked signal to the managed view that raised it.
 * Connect and Disconnect attach or detach one shared static callback on a given handle, and each
 * firing looks the view up by its actor id before passing on the href pointer and length.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticTextEditorAnchorClickedSignal : StaticTextEditorSignal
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
            Interop.TextEditor.TextEditorSignalConnect(Interop.TextEditor.AnchorClickedSignal(handle), GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.TextEditor.TextEditorSignalDisconnect(Interop.TextEditor.AnchorClickedSignal(handle), GetNativeCallbackPtr());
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
            var handler = GetHandler(GetId(view));
            handler?.OnAnchorClickedSignal(view, href, hrefLength);
        }
    }
}
