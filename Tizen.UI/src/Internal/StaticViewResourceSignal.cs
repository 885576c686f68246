/*
 * Forwards a view's native resource-ready signal to managed code, using one static callback for
 * all views. Connect and Disconnect first fetch the view's resource-ready signal and then pass the
 * cached pointer. When the signal fires, the actor id is resolved to a View, and the call is
 * forwarded only if that view implements IResourceReadySignalHandler.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal;

internal class StaticViewResourceSignal
{
    public delegate void SignalDelegate(IntPtr view);
    /// <summary>
    /// Keeping the delegate in a static field keeps it reachable for as long as native code may
    /// call the pointer.
    /// </summary>
    private static SignalDelegate? s_callback;
    private static IntPtr s_callbackPtr;

    public static void Connect(nint handle)
    {
        Interop.ViewResourceReadySignal.Connect(Interop.View.ResourceReadySignal(handle), GetNativeCallbackPtr());
    }

    public static void Disconnect(nint handle)
    {
        Interop.ViewResourceReadySignal.Disconnect(Interop.View.ResourceReadySignal(handle), GetNativeCallbackPtr());
    }

    private static IntPtr GetNativeCallbackPtr()
    {
        if (s_callbackPtr == IntPtr.Zero)
        {
            s_callback = OnResourceReadySignal;
            s_callbackPtr = Marshal.GetFunctionPointerForDelegate(s_callback);
        }
        return s_callbackPtr;
    }

    private static void OnResourceReadySignal(IntPtr view)
    {
        GetHandler(GetId(view))?.OnResourceReadySignal(view);
    }

    private static uint GetId(IntPtr view)
    {
        return Interop.Actor.GetId(view);
    }

    private static IResourceReadySignalHandler? GetHandler(uint id)
    {
        // The 'as' cast yields null for an unknown id or for a view without the interface, and the
        // signal is then ignored.
        return View.FindViewById(id) as IResourceReadySignalHandler;
    }
}
