namespace Tizen.UI
{
    /// <summary>
    /// How an image is fitted into its view.
    /// </summary>
    public enum FittingMode
    {
        /// <summary>Fit inside, keeping the aspect ratio.</summary>
        FitKeepAspectRatio = 0,

        /// <summary>Stretch to fill the view.</summary>
        Fill = 1,

        /// <summary>Cover the view, keeping the aspect ratio; the overflow is cut off.</summary>
        OverFitKeepAspectRatio = 2,

        /// <summary>Natural size, centred.</summary>
        Center = 3,

        /// <summary>Fit the height, keeping the aspect ratio.</summary>
        FitHeight = 4,

        /// <summary>Fit the width, keeping the aspect ratio.</summary>
        FitWidth = 5,
    }
}
