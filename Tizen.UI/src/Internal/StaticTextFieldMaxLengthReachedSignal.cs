/*
 * Forwards the native text field max-length-reached signal to the managed view that raised it.
 * Connect and Disconnect attach or detach one shared static callback on a given handle, and each
 * firing looks the view up by its actor id.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticTextFieldMaxLengthReachedSignal : StaticTextFieldSignal
    {
        public delegate void SignalDelegate(IntPtr view);

        private static SignalDelegate s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.TextField.TextFieldSignalConnect(Interop.TextField.MaxLengthReachedSignal(handle), GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.TextField.TextFieldSignalDisconnect(Interop.TextField.MaxLengthReachedSignal(handle), GetNativeCallbackPtr());
        }

        private static IntPtr GetNativeCallbackPtr()
        {
            // Created on first use and then cached, so Connect and Disconnect hand native code the
            // same pointer.
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnMaxLengthReachedSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static void OnMaxLengthReachedSignal(IntPtr view)
        {
            var handler = GetHandler(GetId(view));
            handler?.OnMaxLengthReachedSignal(view);
        }
    }
}
