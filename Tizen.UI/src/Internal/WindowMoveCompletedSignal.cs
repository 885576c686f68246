/*
 * Wraps a window's move-completed signal, fetched from the window with ownsHandle false.
 * WrapperCallback passes the window pointer and the second pointer unchanged to the user callback.
 * Connect, disconnect and delete use the WindowMoveCompletedSignal interop.
 */
namespace Tizen.UI.Internal;

internal class WindowMoveCompletedSignal : Signal<WindowMoveCompletedSignal.SignalDelegate>
{
    public delegate void SignalDelegate(IntPtr window, IntPtr position);

    public WindowMoveCompletedSignal(Window window) : base(Interop.WindowMoveCompletedSignal.GetSignal(window.Handle), false)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.WindowMoveCompletedSignal.DeleteSignal(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowMoveCompletedSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowMoveCompletedSignal.Disconnect(handle, callback);
    }
    private void WrapperCallback(IntPtr window, IntPtr windowSize)
    {
        // Nothing is invoked without a user callback.
        UserCallback?.Invoke(window, windowSize);
    }
}
