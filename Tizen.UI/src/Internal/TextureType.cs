namespace Tizen.UI.Internal
{
    /// <summary>
    /// The kind of a texture.
    /// </summary>
    public enum TextureType
    {
        Texture2D = 0,
        TextureCube = 1,
    }
}
