using System;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// A scroll bar that a scrollable view adds as its child and keeps informed.
    /// </summary>
    public interface IScrollBar : IDisposable
    {
        /// <summary>
        /// Gets the view that draws the bar; the scrollable adds it as a child.
        /// </summary>
        View Target { get; }

        ScrollBarVisibility VerticalScrollBarVisibility { get; set; }

        ScrollBarVisibility HorizontalScrollBarVisibility { get; set; }

        /// <summary>
        /// Called when the scrollable size or the view port size changes.
        /// </summary>
        void UpdateBarSize(Size scrollArea, Size viewportSize);

        /// <summary>
        /// Called when the scroll position changes.
        /// </summary>
        void UpdateScrollPosition(Point position);

        void OnAttachedToScrollable(IScrollable scrollable);
    }
}
