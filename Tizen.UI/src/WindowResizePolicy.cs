namespace Tizen.UI
{
    /// <summary>
    /// How a window may be resized.
    /// </summary>
    public enum WindowResizePolicy
    {
        /// <summary>Freely; the default.</summary>
        FillScreen = 0,

        /// <summary>Keeping its aspect ratio.</summary>
        KeepRatio = 1,

        /// <summary>Not at all.</summary>
        Fixed = 2,
    }
}
