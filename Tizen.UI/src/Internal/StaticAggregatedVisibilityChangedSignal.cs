/*
 * Uses one static native callback for the aggregated-visibility-changed signal of every view.
 * Connect and Disconnect pass the same function pointer, and each notification goes to the handler
 * registered under the id derived from the view pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    internal class StaticAggregatedVisibilityChangedSignal : StaticViewSignal
    {
        public delegate void SignalDelegate(System.IntPtr data, bool visibility);

        /// <summary>
        /// Held statically so the delegate behind the cached function pointer stays reachable as
        /// long as native code may call it.
        /// </summary>
        private static SignalDelegate s_callback;
        private static System.IntPtr s_callbackPtr = System.IntPtr.Zero;

        public static void Connect(System.IntPtr handle)
        {
            Interop.ActorSignal.AggregatedVisibilityChangedConnect(handle, GetNativeCallbackPtr());
        }

        public static void Disconnect(System.IntPtr handle)
        {
            Interop.ActorSignal.AggregatedVisibilityChangedDisconnect(handle, GetNativeCallbackPtr());
        }

        private static System.IntPtr GetNativeCallbackPtr()
        {
            // Built once on first use, so Disconnect hands native code the same pointer that
            // Connect registered.
            if (s_callbackPtr == global::System.IntPtr.Zero)
            {
                s_callback = new SignalDelegate(OnAggregatedVisibilityChangedSignal);
                s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
            }
            return s_callbackPtr;
        }
        private static void OnAggregatedVisibilityChangedSignal(System.IntPtr view, bool visibility)
        {
            var handler = GetHandler(GetId(view));
            // If no handler is registered for the view's id, the notification is dropped.
            handler?.OnAggregatedVisibilityChangedSignal(view, visibility);
        }
    }
}
