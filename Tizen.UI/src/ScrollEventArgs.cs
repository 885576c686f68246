using System;
namespace Tizen.UI
{
    /// <summary>
    /// Provides event information about an Scrolling action.
    /// </summary>
    public class ScrollEventArgs : EventArgs
    {
        /// <summary>
        /// ScrollPosition and Displacement stay at their default values until set through the
        /// public setters.
        /// </summary>
        public ScrollEventArgs()
        {

        }

        public ScrollEventArgs(Point scrollPosition, Point displacement)
        {
            ScrollPosition = scrollPosition;
            Displacement = displacement;
        }

        /// <summary>
        /// The current scroll position.
        /// </summary>
        /// <value>The current scroll position.</value>
        public Point ScrollPosition { get; set; }

        /// <summary>
        /// The displacement of the view since the last Scroll message was received.
        /// </summary>
        /// <value>The displacement of the view.</value>
        public Point Displacement { get; set; }
    }
}
