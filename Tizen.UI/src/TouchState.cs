namespace Tizen.UI
{
    /// <summary>
    /// The state of one touch point. The renderer reports Down, Up, Motion, Leave and Interrupted;
    /// Cancel and Move are values of their own that it does not send.
    /// </summary>
    public enum TouchState
    {
        /// <summary>The point touched down.</summary>
        Down = 0,

        /// <summary>The point was lifted.</summary>
        Up = 1,

        /// <summary>The point moved.</summary>
        Motion = 2,

        /// <summary>The point left the view.</summary>
        Leave = 3,

        /// <summary>The touch was taken away by the system.</summary>
        Interrupted = 4,

        Cancel = 5,

        Move = 6,

        /// <summary>Same as <see cref="Down"/>.</summary>
        Pressed = Down,

        /// <summary>Same as <see cref="Up"/>.</summary>
        Released = Up,

        /// <summary>Same as <see cref="Motion"/>.</summary>
        Moved = Motion,
    }
}
