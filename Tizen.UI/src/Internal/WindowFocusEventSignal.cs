/*
 * Wraps a window's focus-changed signal. The window constructor fetches that signal and passes
 * ownsHandle false, while ReleaseHandle deletes the native signal object. WrapperCallback forwards
 * the window pointer and the focus flag to the user callback.
 */
namespace Tizen.UI.Internal;

internal class WindowFocusEventSignal : Signal<WindowFocusEventSignal.SignalDelegate>
{
    public delegate void SignalDelegate(IntPtr window, bool focusGained);

    public WindowFocusEventSignal(Window window) : this(Interop.Window.FocusChangedSignal(window.Handle), false)
    {
    }

    public WindowFocusEventSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.WindowFocusSignalType.DeleteWindowFocusSignalType(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowFocusSignalType.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.WindowFocusSignalType.Disconnect(handle, callback);
    }
    private void WrapperCallback(IntPtr window, bool focusGained)
    {
        // Nothing is invoked if no user callback is set.
        UserCallback?.Invoke(window, focusGained);
    }
}
