/*
 * Shares one native intercept-wheel callback among all views. Connect and Disconnect register the
 * same cached function pointer, and each native call is sent to the view found by its actor id; if
 * no view matches, false goes back to native code.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticInterceptWheelEventSignal : StaticViewSignal
    {
        public delegate bool SignalDelegate(IntPtr view, IntPtr eventArgs);

        /// <summary>
        /// The delegate is kept reachable so its function pointer stays valid for native code.
        /// </summary>
        private static SignalDelegate? s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.ActorSignal.InterceptWheelConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.ActorSignal.InterceptWheelDisconnect(handle, GetNativeCallbackPtr());
        }

        private static IntPtr GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnInterceptWheelEventSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static bool OnInterceptWheelEventSignal(IntPtr view, IntPtr evt)
        {
            return GetHandler(GetId(view))?.OnInterceptWheelEventSignal(view, evt) ?? false;
        }
    }
}
