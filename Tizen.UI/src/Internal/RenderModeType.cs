namespace Tizen.UI.Internal
{
    /// <summary>
    /// Which buffers a renderer draws to.
    /// </summary>
    public enum RenderModeType
    {
        None = 0,
        Auto = 1,
        Color = 2,
        Stencil = 3,
        ColorStencil = 4,
    }
}
