using System;

namespace Tizen.UI.Internal
{
    /// <summary>
    /// A native pixel buffer, uploaded into a Texture.
    /// </summary>
    public class PixelData : NObject
    {
        public PixelData(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }
    }
}
