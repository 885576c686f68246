/*
 * Wraps a native visual event signal. WrapperCallback passes the view, the visual index and the
 * signal id on to the user callback. Connect, disconnect and delete all go to the
 * VisualEventSignal interop.
 */
namespace Tizen.UI.Internal;

internal class VisualSignal : Signal<VisualSignal.SignalDelegate>
{
    public delegate void SignalDelegate(IntPtr view, int visualIndex, int signalId);

    public VisualSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.VisualEventSignal.Delete(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.VisualEventSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.VisualEventSignal.Disconnect(handle, callback);
    }
    private void WrapperCallback(IntPtr view, int visualIndex, int signalId)
    {
        // If no user callback is set, the event is ignored.
        UserCallback?.Invoke(view, visualIndex, signalId);
    }
}
