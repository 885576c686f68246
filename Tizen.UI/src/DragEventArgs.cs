using System;
namespace Tizen.UI
{
    /// <summary>
    /// Provides event information about a Drag action.
    /// </summary>
    public class DragEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves TouchPosition and Displacement at their default values, for callers that fill
        /// them in afterwards through the setters.
        /// </summary>
        public DragEventArgs()
        {

        }

        public DragEventArgs(Point touchPosition, Point displacement)
        {
            TouchPosition = touchPosition;
            Displacement = displacement;
        }

        /// <summary>
        /// The screen position of the touch, relative to the parent actor of the view.
        /// </summary>
        /// <value>The screen position of the touch.</value>
        public Point TouchPosition { get; set; }

        /// <summary>
        /// The displacement of the view since the last Drag message was received.
        /// </summary>
        /// <value>The displacement of the view.</value>
        public Point Displacement { get; set; }
    }
}
