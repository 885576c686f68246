/*
 * Sends native visibility-changed events for all views through one static callback. The pointer is
 * created once and reused for both connecting and disconnecting. Each event is routed by the
 * view's id to its handler, together with the visibility flag and the type.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal;

internal class StaticVisibilityChangedSignal : StaticViewSignal
{
    /// <summary>
    /// The static field keeps the delegate alive while its pointer is registered natively.
    /// </summary>
    private static SignalDelegate? s_callback;

    private static IntPtr s_callbackPtr;

    public delegate void SignalDelegate(IntPtr data, bool visibility, int type);

    public static void Connect(nint handle)
    {
        Interop.ActorSignal.VisibilityChangedConnect(handle, GetNativeCallbackPtr());
    }

    public static void Disconnect(nint handle)
    {
        Interop.ActorSignal.VisibilityChangedDisconnect(handle, GetNativeCallbackPtr());
    }

    private static IntPtr GetNativeCallbackPtr()
    {
        if (s_callbackPtr == IntPtr.Zero)
        {
            s_callback = OnVisibilityChangedSignal;
            s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
        }
        return s_callbackPtr;
    }

    private static void OnVisibilityChangedSignal(IntPtr view, bool visibility, int type)
    {
        // When no handler matches the id, the event is dropped.
        GetHandler(GetId(view))?.OnVisibilityChangedSignal(view, visibility, type);
    }
}
