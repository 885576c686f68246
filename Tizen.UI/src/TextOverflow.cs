namespace Tizen.UI
{
    /// <summary>
    /// What happens to text that does not fit. The ellipsis members are sent to the renderer as the
    /// ellipsis position (end 0, start 1, middle 2); Clip and Marquee are never sent as a position.
    /// </summary>
    public enum TextOverflow
    {
        /// <summary>Cut off, with an ellipsis at the end.</summary>
        EndEllipsis = 0,

        /// <summary>Cut off, with an ellipsis at the start.</summary>
        StartEllipsis = 1,

        /// <summary>Cut off, with an ellipsis in the middle.</summary>
        MiddleEllipsis = 2,

        /// <summary>Cut off without an ellipsis.</summary>
        Clip = 3,

        /// <summary>Scrolled round and round.</summary>
        Marquee = 4,

        /// <summary>Same as <see cref="EndEllipsis"/>.</summary>
        Ellipsis = EndEllipsis,
    }
}
