namespace Tizen.UI
{
    /// <summary>
    /// The phase of a gesture.
    /// </summary>
    public enum GestureState
    {
        Started = 0,
        Continuing = 1,
        Finished = 2,
        Cancelled = 3,

        /// <summary>Same as <see cref="Started"/>.</summary>
        Start = Started,

        /// <summary>Same as <see cref="Continuing"/>.</summary>
        Continue = Continuing,
    }
}
