/*
 * Sends native wheel events for all views through one shared static callback. The cached function
 * pointer is reused so that Disconnect matches Connect. The callback looks up the view's handler
 * by id and returns its result, or false when no handler exists.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal;

internal class StaticWheelEventSignal : StaticViewSignal
{
    /// <summary>
    /// The delegate is held statically so the native side never calls a collected delegate.
    /// </summary>
    private static SignalDelegate? s_callback;

    private static IntPtr s_callbackPtr;

    public delegate bool SignalDelegate(IntPtr view, IntPtr eventArgs);

    public static void Connect(nint handle)
    {
        Interop.ActorSignal.WheelEventConnect(handle, GetNativeCallbackPtr());
    }

    public static void Disconnect(nint handle)
    {
        Interop.ActorSignal.WheelEventDisconnect(handle, GetNativeCallbackPtr());
    }

    private static IntPtr GetNativeCallbackPtr()
    {
        if (s_callbackPtr == IntPtr.Zero)
        {
            s_callback = OnWheelEventSignal;
            s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
        }
        return s_callbackPtr;
    }

    private static bool OnWheelEventSignal(IntPtr view, IntPtr evt)
    {
        // The handler's bool is returned to native code, and a missing handler yields false.
        return GetHandler(GetId(view))?.OnWheelEventSignal(view, evt) ?? false;
    }
}
