namespace Tizen.UI
{
    /// <summary>
    /// Whether a key event is a press or a release.
    /// </summary>
    public enum KeyState
    {
        Down = 0,
        Up = 1,

        /// <summary>Same as <see cref="Down"/>.</summary>
        Pressed = Down,

        /// <summary>Same as <see cref="Up"/>.</summary>
        Released = Up,
    }
}
