namespace Tizen.UI
{
    /// <summary>
    /// A view that shows an image resource.
    /// </summary>
    public interface IImage
    {
        string ResourceUrl { get; set; }

        bool CropToMask { get; set; }

        FittingMode FittingMode { get; set; }

        Thickness Border { get; set; }
    }
}
