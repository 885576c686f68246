/*
 * Shares one native layout-direction-changed callback among all views. Each call is routed by
 * actor id to the matching view's OnLayoutDirectionChangedSignal with the integer type unchanged,
 * and nothing happens when no view matches.
 */
using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticLayoutDirectionSignal : StaticViewSignal
    {
        public delegate void SignalDelegate(IntPtr data, int type);

        private static SignalDelegate? s_callback;
        private static IntPtr s_callbackPtr;

        public static void Connect(IntPtr handle)
        {
            Interop.ActorSignal.LayoutDirectionChangedConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(IntPtr handle)
        {
            Interop.ActorSignal.LayoutDirectionChangedDisconnect(handle, GetNativeCallbackPtr());
        }

        /// <summary>
        /// The pointer is built on first use and reused, so Connect and Disconnect always pass the
        /// same pointer.
        /// </summary>
        private static IntPtr GetNativeCallbackPtr()
        {
            if (s_callbackPtr == IntPtr.Zero)
            {
                s_callback = OnLayoutDirectionChangedSignal;
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }

        private static void OnLayoutDirectionChangedSignal(IntPtr view, int type)
        {
            GetHandler(GetId(view))?.OnLayoutDirectionChangedSignal(view, type);
        }
    }
}
