/*
 * Wraps a native signal that has no arguments. WrapperCallback calls the user callback, and
 * connect, disconnect and delete go to the VoidSignal interop.
 */
namespace Tizen.UI.Internal;

internal class VoidSignal : Signal<VoidSignal.SignalDelegate>
{
    public delegate void SignalDelegate();

    public VoidSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    protected override SignalDelegate GetWrapperCallback()
    {
        return WrapperCallback;
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        Interop.VoidSignal.Delete(handle);
    }

    protected override void Connect(IntPtr handle, IntPtr callback)
    {
        Interop.VoidSignal.Connect(handle, callback);
    }
    protected override void Disconnect(IntPtr handle, IntPtr callback)
    {
        Interop.VoidSignal.Disconnect(handle, callback);
    }
    private void WrapperCallback()
    {
        // Nothing happens when no user callback is set.
        UserCallback?.Invoke();
    }
}
