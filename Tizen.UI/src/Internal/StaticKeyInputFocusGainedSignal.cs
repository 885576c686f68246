/*
 * Routes the native key-input-focus-gained signal of every connected view through one static
 * callback. That callback looks up the view by actor id and calls its OnFocusedSignal, and a
 * handle with no matching view is ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticKeyInputFocusGainedSignal : StaticViewSignal
    {
        public delegate void SignalDelegate(IntPtr handle);

        /// <summary>
        /// Holding the delegate in a static field keeps the function pointer valid after Connect
        /// hands it to native code.
        /// </summary>
        private static SignalDelegate? s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.ViewSignal.KeyInputFocusGainedConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.ViewSignal.KeyInputFocusGainedDisconnect(handle, GetNativeCallbackPtr());
        }

        private static IntPtr GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnFocusedSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static void OnFocusedSignal(IntPtr view)
        {
            GetHandler(GetId(view))?.OnFocusedSignal(view);
        }
    }
}
