namespace Tizen.UI
{
    /// <summary>
    /// How texture coordinates outside 0..1 are wrapped.
    /// </summary>
    public enum ImageWrapMode
    {
        Default = 0,
        ClampToEdge = 1,
        Repeat = 2,
        MirroredRepeat = 3,
    }
}
