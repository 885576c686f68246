namespace Tizen.UI
{
    /// <summary>
    /// The kind of a visual, sent as the visual map's type.
    /// </summary>
    public enum VisualType
    {
        Color = 1,
        Gradient = 2,
        Image = 3,
        NPatch = 4,
        Text = 5,

        /// <summary>An animated vector (Lottie) image.</summary>
        AnimatedVectorImage = 12,
    }
}
