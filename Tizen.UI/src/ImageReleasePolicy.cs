namespace Tizen.UI
{
    /// <summary>
    /// When a loaded image is released.
    /// </summary>
    public enum ImageReleasePolicy
    {
        /// <summary>When the visual leaves the scene.</summary>
        Detached = 0,

        /// <summary>When the visual is destroyed.</summary>
        Destroyed = 1,

        /// <summary>Never; the image is cached.</summary>
        Never = 2,
    }
}
