/*
 * Forwards the native text label text-fit-changed signal to the managed view that raised it.
 * Unlike the editor and field classes, it has no base class and does its own lookup, matching the
 * view against ILabelSignalHandler.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticTextFitChangedSignal
    {
        public delegate void SignalDelegate(IntPtr view);

        private static SignalDelegate s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.TextLabel.TextLabelSignalConnect(Interop.TextLabel.TextFitChangedSignal(handle), GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.TextLabel.TextLabelSignalDisconnect(Interop.TextLabel.TextFitChangedSignal(handle), GetNativeCallbackPtr());
        }

        private static IntPtr GetNativeCallbackPtr()
        {
            // Created on first use and then cached, so Connect and Disconnect hand native code the
            // same pointer.
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnTextFitChangedSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static void OnTextFitChangedSignal(IntPtr view)
        {
            var id = Interop.Actor.GetId(view);
            var handler = View.FindViewById(id) as ILabelSignalHandler;
            handler?.OnTextFitChangedSignal(view);
        }
    }
}
