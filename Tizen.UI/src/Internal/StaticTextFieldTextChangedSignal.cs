/*
 * Forwards the native text field text-changed signal to the managed view that raised it. Connect
 * and Disconnect attach or detach one shared static callback on a given handle, and each firing
 * looks the view up by its actor id.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticTextFieldTextChangedSignal : StaticTextFieldSignal
    {
        public delegate void SignalDelegate(IntPtr view);

        private static SignalDelegate s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.TextField.TextFieldSignalConnect(Interop.TextField.TextChangedSignal(handle), GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.TextField.TextFieldSignalDisconnect(Interop.TextField.TextChangedSignal(handle), GetNativeCallbackPtr());
        }

        private static IntPtr GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnTextChangedSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static void OnTextChangedSignal(IntPtr view)
        {
            // If no view is found for the id, or the view has no handler, the signal is ignored.
            var handler = GetHandler(GetId(view));
            handler?.OnTextChangedSignal(view);
        }
    }
}
