/*
 * Wraps a window's visibility-changed signal, fetched with ownsHandle false. WrapperCallback
 * passes the pointer and the visibility flag to the user callback. Connect, disconnect and delete
 * go to the WindowVisibilityChangedSignal interop.
 */
namespace Tizen.UI.Internal;

internal class WindowVisibilityChangedSignal : Signal<WindowVisibilityChangedSignal.SignalDelegate>
{
    public delegate void SignalDelegate(IntPtr data, bool visibility);

    public WindowVisibilityChangedSignal(Window window) : base(Interop.WindowVisibilityChangedSignal.GetSignal(window.Handle), false)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.WindowVisibilityChangedSignal.DeleteSignal(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowVisibilityChangedSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowVisibilityChangedSignal.Disconnect(handle, callback);
    }
    private void WrapperCallback(IntPtr data, bool visibility)
    {
        // Nothing is invoked without a user callback.
        UserCallback?.Invoke(data, visibility);
    }
}
