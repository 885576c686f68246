namespace Tizen.UI
{
    /// <summary>
    /// What an animation leaves behind when it is stopped.
    /// </summary>
    public enum AnimationEndAction
    {
        /// <summary>Keep the values reached when stopped.</summary>
        Stop = 0,

        /// <summary>Put the values back to where they were before the animation.</summary>
        StopAndClear = 1,

        /// <summary>Jump to the final values.</summary>
        StopFinal = 2,

        /// <summary>Same as <see cref="StopFinal"/>.</summary>
        BakeFinal = StopFinal,
    }
}
