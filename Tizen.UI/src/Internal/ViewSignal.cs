/*
 * Base for view signals whose native handle is never deleted here, because ReleaseHandle does
 * nothing.
 */
namespace Tizen.UI.Internal;

internal abstract class ViewSignal : SingleIntPtrSignal
{
    public ViewSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    protected override void ReleaseHandle(IntPtr handle)
    {
        //do nothing
    }
}
