namespace Tizen.UI.Internal
{
    /// <summary>
    /// The pixel layout of a texture.
    /// </summary>
    public enum PixelFormat
    {
        Invalid = 0,
        A8 = 1,
        L8 = 2,
        LA88 = 3,
        RGB565 = 4,
        RGB888 = 5,
        RGBA8888 = 6,
        BGRA8888 = 7,
    }
}
