namespace Tizen.UI
{
    /// <summary>
    /// How text is aligned, horizontally (start, centre, end of the line) or vertically (top, centre, bottom).
    /// </summary>
    public enum TextAlignment
    {
        Start = 0,
        Center = 1,
        End = 2,

        /// <summary>Same as <see cref="Start"/>.</summary>
        Begin = Start,

        /// <summary>Same as <see cref="Center"/>.</summary>
        Middle = Center,
    }
}
