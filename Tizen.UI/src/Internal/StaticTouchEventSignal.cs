/*
 * Forwards native actor touch events to the managed view that raised them, through one shared
 * static callback attached directly to the actor handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticTouchEventSignal : StaticViewSignal
    {
        public delegate bool SignalDelegate(IntPtr view, IntPtr evt);

        private static SignalDelegate s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.ActorSignal.TouchConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.ActorSignal.TouchDisconnect(handle, GetNativeCallbackPtr());
        }

        private static IntPtr GetNativeCallbackPtr()
        {
            // Created on first use and then cached, so Connect and Disconnect pass the same
            // pointer.
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnTouchEventSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static bool OnTouchEventSignal(IntPtr view, IntPtr evt)
        {
            var id = GetId(view);
            var handler = GetHandler(id);
            // Native code receives the handler's boolean result, or false when no handler is
            // found.
            return handler?.OnTouchEventSignal(view, evt) ?? false;
        }
    }
}
