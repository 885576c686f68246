/*
 * Sends native key events for every view through one shared static callback. Connect and
 * Disconnect pass the same cached function pointer. When the event fires, the callback finds the
 * managed handler through the view's id and returns false if no handler is found.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal;

internal class StaticViewKeyEventSignal : StaticViewSignal
{
    /// <summary>
    /// The delegate lives in a static field so it stays reachable while native code holds its
    /// function pointer.
    /// </summary>
    private static SignalDelegate? s_callback;

    private static IntPtr s_callbackPtr;

    public delegate bool SignalDelegate(IntPtr view, IntPtr eventArgs);

    public static void Connect(nint handle)
    {
        Interop.ViewSignal.KeyEventConnect(handle, GetNativeCallbackPtr());
    }

    public static void Disconnect(nint handle)
    {
        Interop.ViewSignal.KeyEventDisconnect(handle, GetNativeCallbackPtr());
    }

    private static IntPtr GetNativeCallbackPtr()
    {
        // The pointer is built once and reused, so Disconnect passes the same pointer that Connect
        // registered.
        if (s_callbackPtr == IntPtr.Zero)
        {
            s_callback = OnKeyEventSignal;
            s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
        }
        return s_callbackPtr;
    }

    private static bool OnKeyEventSignal(IntPtr view, IntPtr evt)
    {
        return GetHandler(GetId(view))?.OnKeyEventSignal(view, evt) ?? false;
    }
}
