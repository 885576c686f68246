namespace Tizen.UI
{
    /// <summary>
    /// How auto-scrolling text stops.
    /// </summary>
    public enum TextAutoScrollStopMode
    {
        /// <summary>After the current loop ends.</summary>
        Finish = 0,

        /// <summary>At once.</summary>
        Immediate = 1,
    }
}
