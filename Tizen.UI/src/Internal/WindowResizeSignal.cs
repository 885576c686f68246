/*
 * Wraps a window's resize signal, taken from the window with ownsHandle false. The window and size
 * pointers are forwarded unchanged to the user callback. Connect, disconnect and delete use the
 * ResizeSignal interop.
 */
namespace Tizen.UI.Internal;

internal class WindowResizeSignal : Signal<WindowResizeSignal.SignalDelegate>
{
    public delegate void SignalDelegate(IntPtr window, IntPtr windowSize);

    public WindowResizeSignal(Window window) : base(Interop.Window.ResizeSignal(window.Handle), false)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.ResizeSignal.DeleteResizeSignal(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.ResizeSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.ResizeSignal.Disconnect(handle, callback);
    }
    private void WrapperCallback(IntPtr window, IntPtr windowSize)
    {
        // Nothing is invoked without a user callback.
        UserCallback?.Invoke(window, windowSize);
    }
}
