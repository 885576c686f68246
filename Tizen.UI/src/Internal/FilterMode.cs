namespace Tizen.UI.Internal
{
    /// <summary>
    /// How a sampler filters a texture.
    /// </summary>
    public enum FilterMode
    {
        None = 0,
        Default = 1,
        Nearest = 2,
        Linear = 3,
        NearestMipmapNearest = 4,
        LinearMipmapNearest = 5,
        NearestMipmapLinear = 6,
        LinearMipmapLinear = 7,
    }
}
