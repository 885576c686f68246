namespace Tizen.UI
{
    /// <summary>
    /// The play state of an animation.
    /// </summary>
    public enum AnimationState
    {
        Stopped = 0,
        Playing = 1,
        Paused = 2,
    }
}
