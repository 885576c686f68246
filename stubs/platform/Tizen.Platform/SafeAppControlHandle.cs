// Stand-in for the device platform: wraps a native app-control pointer.
using System.Runtime.InteropServices;

namespace Tizen.Applications;

public class SafeAppControlHandle : SafeHandle
{
    public SafeAppControlHandle(IntPtr existingHandle, bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
    {
        SetHandle(existingHandle);
    }

    public override bool IsInvalid => handle == IntPtr.Zero;

    /// <summary>
    /// There is no platform app-control object to destroy here.
    /// </summary>
    protected override bool ReleaseHandle() => true;
}
