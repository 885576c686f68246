namespace Tizen.UI
{
    /// <summary>
    /// When a window redraws.
    /// </summary>
    public enum RenderingBehavior
    {
        /// <summary>Only when something changed.</summary>
        IfRequired = 0,

        /// <summary>Every frame.</summary>
        Continuously = 1,
    }
}
