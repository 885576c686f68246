namespace Tizen.UI.Layouts
{
    /// <summary>
    /// How a view is placed in the space its layout gives it. Start (0) is the default of every
    /// <see cref="LayoutParam"/>: the view keeps its measured size at the start of that space.
    /// </summary>
    public enum LayoutAlignment
    {
        Start,
        Center,
        End,
        /// <summary>
        /// The view is stretched over the whole space.
        /// </summary>
        Fill,
    }
}
