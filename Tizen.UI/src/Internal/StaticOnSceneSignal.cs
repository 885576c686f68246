/*
 * Shares one native on-scene callback among all connected views. Each call is routed by actor id
 * to that view's OnSceneSignal, and it is ignored when no view matches.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticOnSceneSignal : StaticViewSignal
    {
        public delegate void SignalDelegate(IntPtr handle);


        private static SignalDelegate? s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.ActorSignal.OnSceneConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.ActorSignal.OnSceneDisconnect(handle, GetNativeCallbackPtr());
        }

        /// <summary>
        /// The pointer is created once and cached, so Disconnect passes the same pointer that
        /// Connect registered.
        /// </summary>
        private static IntPtr GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnSceneSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static void OnSceneSignal(IntPtr view)
        {
            GetHandler(GetId(view))?.OnSceneSignal(view);
        }
    }
}
