namespace Tizen.UI
{
    /// <summary>
    /// What a window blurs.
    /// </summary>
    public enum WindowBlurType
    {
        None = 0,

        /// <summary>The window's own background.</summary>
        Background = 1,

        /// <summary>What lies behind the window.</summary>
        Behind = 2,
    }
}
