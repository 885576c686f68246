namespace Tizen.UI.Components
{
    /// <summary>
    /// Defines the type of Key Action.
    /// </summary>
    public enum ClickKeyType
    {
        /// <summary>
        /// Any key press.
        /// </summary>
        None,

        /// <summary>
        /// The key is pressed.
        /// </summary>
        Press,

        /// <summary>
        /// The key is released.
        /// </summary>
        Release,
    }
}
