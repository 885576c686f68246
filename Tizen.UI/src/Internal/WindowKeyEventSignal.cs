/*
 * Wraps a window's key-event signal on top of SingleIntPtrSignal. The window constructor fetches
 * the signal with ownsHandle false, and connect, disconnect and delete go to the KeyEventSignal
 * interop.
 */
namespace Tizen.UI.Internal;

internal class WindowKeyEventSignal : SingleIntPtrSignal
{
    public WindowKeyEventSignal(Window window) : this(Interop.Window.KeyEventSignal(window.Handle), false)
    {
    }

    public WindowKeyEventSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
            Interop.KeyEventSignal.DeleteKeyEventSignal(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.KeyEventSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.KeyEventSignal.Disconnect(handle, callback);
    }
}
