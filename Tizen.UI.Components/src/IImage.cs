namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of any object that shows an image.
/// </summary>
public interface IImage
{
    /// <summary>
    /// Occurs when the image is ready.
    /// </summary>
    event EventHandler ResourceReady;

    /// <summary>
    /// Gets or sets the URL of the resource.
    /// </summary>
    string ResourceUrl
    {
        // Changing the URL selects the resource to load. ResourceReady signals when it can be
        // shown.
        get; set;
    }

    /// <summary>
    /// Gets or sets the URL of the alpha-mask.
    /// </summary>
    /// <remarks>
    /// To apply, crop-to-mask should be enabled.
    /// </remarks>
    string AlphaMaskUrl
    {
        // The mask applies only when CropToMask is also true.
        get; set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether an alpha-masking is used when the image is loading.
    /// </summary>
    /// <remarks>
    /// To apply, alpha-mask url should be set.
    /// </remarks>
    bool CropToMask
    {
        // This works only together with AlphaMaskUrl. Setting either one alone leaves the image
        // unmasked.
        get; set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether synchronous loading is used or not.
    /// </summary>
    bool SynchronousLoading
    {
        get; set;
    }

    /// <summary>
    /// Gets or sets how the image should fit within its allocated size
    /// </summary>
    ImageLoaderFittingMode FittingMode
    {
        get; set;
    }

    /// <summary>
    /// Gets or sets the color of the image.
    /// </summary>
    /// <remarks>
    /// With this, you can modify image color.
    /// </remarks>
    Color MultipliedColor
    {
        // The image colour is multiplied by this colour, not replaced by it.
        get; set;
    }

    /// <summary>
    /// Gets the status of network image loading
    /// </summary>
    ImageLoadingStatus LoadingStatus
    {
        // LoadingStatus is read-only. Reload starts a new load from the same URL.
        get;
    }

    /// <summary>
    /// Reload the image from the set url.
    /// </summary>
    void Reload();
}
