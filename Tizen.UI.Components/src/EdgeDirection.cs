namespace Tizen.UI.Components
{
    /// <summary>
    /// Defines which edge of the view the effect is intended to displayed.
    /// </summary>
    public enum EdgeDirection
    {
        /// <summary>
        /// The starting edge of the parent view, which is left if the layout direction is LeftToRight.
        /// </summary>
        Start,

        /// <summary>
        /// The ending edge of the parent view, which is right if the layout direction is LeftToRight.
        /// </summary>
        End,

        /// <summary>
        /// The top edge of the parent view.
        /// </summary>
        Top,

        /// <summary>
        /// The bottom edge of the parent view.
        /// </summary>
        Bottom,
    }
}
