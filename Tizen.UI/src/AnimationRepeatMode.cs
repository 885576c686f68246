namespace Tizen.UI
{
    /// <summary>
    /// How a looping animation starts its next loop.
    /// </summary>
    public enum AnimationRepeatMode
    {
        /// <summary>From the start again.</summary>
        Restart = 0,

        /// <summary>Backwards from the end.</summary>
        Reverse = 1,
    }
}
