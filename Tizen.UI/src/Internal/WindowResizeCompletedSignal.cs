/*
 * Wraps a window's resize-completed signal, fetched from the window with ownsHandle false.
 * WrapperCallback forwards the window and size pointers unchanged to the user callback. Connect,
 * disconnect and delete go to the WindowResizeCompletedSignal interop.
 */
namespace Tizen.UI.Internal;

internal class WindowResizeCompletedSignal : Signal<WindowResizeCompletedSignal.SignalDelegate>
{
    public delegate void SignalDelegate(IntPtr window, IntPtr windowSize);

    public WindowResizeCompletedSignal(Window window) : base(Interop.WindowResizeCompletedSignal.GetSignal(window.Handle), false)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.WindowResizeCompletedSignal.DeleteSignal(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowResizeCompletedSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowResizeCompletedSignal.Disconnect(handle, callback);
    }
    private void WrapperCallback(IntPtr window, IntPtr windowSize)
    {
        // Nothing is invoked without a user callback.
        UserCallback?.Invoke(window, windowSize);
    }
}
