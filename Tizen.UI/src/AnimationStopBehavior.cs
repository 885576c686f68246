namespace Tizen.UI
{
    /// <summary>
    /// Which frame an animated image shows after it is stopped.
    /// </summary>
    public enum AnimationStopBehavior
    {
        /// <summary>Stay on the current frame.</summary>
        DoNotChange = 0,
        FirstFrame = 1,
        LastFrame = 2,
    }
}
