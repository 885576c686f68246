/*
 * Shares one native intercept-touch callback among all views. Connect and Disconnect pass the same
 * cached function pointer, and each native call goes to the view found by its actor id; if no view
 * matches, false is returned to native code.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticInterceptTouchSignal : StaticViewSignal
    {
        public delegate bool SignalDelegate(IntPtr view, IntPtr evt);

        private static SignalDelegate? s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.ActorSignal.InterceptTouchConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.ActorSignal.InterceptTouchDisconnect(handle, GetNativeCallbackPtr());
        }

        /// <summary>
        /// The pointer is built on the first call and cached, so Disconnect passes exactly the
        /// pointer that Connect registered.
        /// </summary>
        private static IntPtr GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnInterceptTouchEventSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static bool OnInterceptTouchEventSignal(IntPtr view, IntPtr evt)
        {
            return GetHandler(GetId(view))?.OnInterceptTouchEventSignal(view, evt) ?? false;
        }
    }
}
