using System;

namespace Tizen.UI
{
    /// <summary>
    /// A native image url, the result of ScreenShot.CaptureAsync.
    /// </summary>
    public class ImageUrl : NObject
    {
        public ImageUrl(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }
    }
}
