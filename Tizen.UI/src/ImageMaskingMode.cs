namespace Tizen.UI
{
    /// <summary>
    /// When an alpha mask is applied to an image.
    /// </summary>
    public enum ImageMaskingMode
    {
        MaskingOnRendering = 0,
        MaskingOnLoading = 1,
    }
}
