/*
 * Wraps a window's moved signal, fetched from the window with ownsHandle false. The window pointer
 * and the second pointer go unchanged to the user callback. Connect, disconnect and delete call
 * the WindowMovedSignal interop.
 */
namespace Tizen.UI.Internal;

internal class WindowMovedSignal : Signal<WindowMovedSignal.SignalDelegate>
{
    public delegate void SignalDelegate(IntPtr window, IntPtr position);

    public WindowMovedSignal(Window window) : base(Interop.WindowMovedSignal.GetSignal(window.Handle), false)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.WindowMovedSignal.DeleteSignal(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowMovedSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowMovedSignal.Disconnect(handle, callback);
    }
    private void WrapperCallback(IntPtr window, IntPtr windowSize)
    {
        // Nothing is invoked without a user callback.
        UserCallback?.Invoke(window, windowSize);
    }
}
