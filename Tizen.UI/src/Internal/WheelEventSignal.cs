/*
 * Connects a wheel-event callback to a view's or layer's actor handle. Both convenience
 * constructors pass ownsHandle false, and ReleaseHandle is empty, so the view's handle is never
 * freed here.
 */
namespace Tizen.UI.Internal;

internal class WheelEventSignal : Signal<WheelEventSignal.SignalDelegate>
{
    public delegate bool SignalDelegate(IntPtr view, IntPtr eventArgs);

    public WheelEventSignal(View view) : this(view.Handle, false)
    {
    }

    public WheelEventSignal(Layer layer) : this(layer.Handle, false)
    {
    }

    public WheelEventSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.ActorSignal.WheelEventConnect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.ActorSignal.WheelEventDisconnect(handle, callback);
    }
    private bool WrapperCallback(IntPtr view, IntPtr eventArgs)
    {
        // A missing user callback makes the result false.
        return UserCallback?.Invoke(view, eventArgs) ?? false;
    }
}
