/*
 * Adds snapping to a ScrollLayout by attaching a per-view state object that hooks the view's drag
 * events and its scrolling destination handler. SetSnap creates or reuses that object and stores
 * the snap type and alignment, or detaches the object for None. When the scroll view asks for a
 * destination, DestinationHandler shifts it so that the alignment point of the nearest child lines
 * up with the same point of the viewport. MandatorySingle instead steps one child away from the
 * child that was under the viewport when the drag started. When a drag ends with no scrolling
 * under way, OnDragFinished scrolls to the nearest child if it is not already aligned.
 */
using System;
using System.Linq;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Provides extension methods that snap the scroll view's content to its children.
    /// </summary>
    public static class SnapControlExtensions
    {
        /// <summary>
        /// Per-ScrollLayout snap state stored as an attached object; Clear undoes exactly what the
        /// constructor wires up.
        /// </summary>
        class SnapControlData
        {
            /// <summary>
            /// Child nearest the viewport's alignment point when the last drag started. It is set
            /// only in MandatorySingle mode and serves as the origin for stepping.
            /// </summary>
            View _currentView;
            readonly ScrollLayout _scrollView;

            public SnapPointsType SnapType { get; set; }
            public SnapPointsAlignment Alignment { get; set; }

            public SnapControlData(ScrollLayout scrollView)
            {
                _scrollView = scrollView;
                _scrollView.DragStarted += OnDragStarted;
                _scrollView.DragFinished += OnDragFinished;

                _scrollView.ScrollingDestinationHandler = DestinationHandler;
            }

            /// <summary>
            /// Maps a child to its point for the chosen alignment, matching GetTargetPoint for the
            /// viewport. For example, End on a child at (0, 300) sized 200 by 100 gives (200, 400).
            /// </summary>
            Func<View, Point> PointSelector
            {
                get
                {
                    switch (Alignment)
                    {
                        case SnapPointsAlignment.Center:
                            return (v) => new Rect(v.X, v.Y, v.Width, v.Height).Center;
                        case SnapPointsAlignment.Start:
                            return (v) => v.Position();
                        case SnapPointsAlignment.End:
                            return (v) => new Point(v.X + v.Width, v.Y + v.Height);
                        default:
                            return (v) => v.Position();
                    }
                }
            }

            public void Clear()
            {
                _scrollView.DragStarted -= OnDragStarted;
                _scrollView.DragFinished -= OnDragFinished;

                _scrollView.ScrollingDestinationHandler = null;
            }
            Point DestinationHandler(Point dest)
            {
                if (SnapType == SnapPointsType.None)
                {
                    return dest;
                }

                // Snapping needs children to measure against; without them the destination passes
                // through unchanged.
                if (!(_scrollView.Content is ViewGroup group) || group.Count == 0)
                {
                    return dest;
                }

                if (SnapType == SnapPointsType.MandatorySingle)
                {
                    // With no child captured at drag start, the destination is returned unchanged.
                    if (_currentView != null)
                    {
                        var vp = _scrollView.ViewPort;
                        // Direction comes from comparing the destination with the current viewport
                        // origin.
                        var isMoveRight = dest.X > vp.X;
                        var isMoveDown = dest.Y > vp.Y;


                        // The viewport rectangle as it would sit at the destination, sized as the
                        // scroll view minus its padding.
                        var itemBound = new Rect(dest.X, dest.Y, _scrollView.Width - _scrollView.Padding.HorizontalThickness, _scrollView.Height - _scrollView.Padding.VerticalThickness);
                        var targetView = FindItem(group, GetTargetPoint(itemBound), PointSelector);

                        var currentView = FindItem(group, GetTargetPoint(_scrollView.ViewPort), PointSelector);
                        // If the destination would land on another child while the viewport still
                        // shows the drag-start child, the selection becomes that child's neighbour
                        // one step in the drag direction. So a fling right from index 2 selects
                        // index 3, even if the destination lies further on.
                        if (targetView != _currentView)
                        {
                            if (_currentView == currentView)
                            {
                                int toNext;
                                if (_scrollView.ScrollDirection == ScrollDirection.Horizontal)
                                {
                                    toNext = isMoveRight ? 1 : -1;
                                }
                                else if (_scrollView.ScrollDirection == ScrollDirection.Vertical)
                                {
                                    toNext = isMoveDown ? 1 : -1;
                                }
                                else
                                {
                                    // For Both, the axis with the larger distance between viewport
                                    // and destination decides the step.
                                    if (MathF.Abs(vp.X - itemBound.X) > MathF.Abs(vp.Y - itemBound.Y))
                                    {
                                        toNext = isMoveRight ? 1 : -1;
                                    }
                                    else
                                    {
                                        toNext = isMoveDown ? 1 : -1;
                                    }
                                }

                                // Clamping keeps the index in range: stepping back from 0 stays at
                                // 0, and stepping forward from the last child stays there.
                                var nextIndex = Math.Max(Math.Min(group.Children.IndexOf(currentView) + toNext, group.Children.Count - 1), 0);
                                currentView = group[nextIndex];
                            }
                        }

                        var targetPoint = GetTargetPoint(itemBound);
                        var selectedItemPoint = PointSelector(currentView);

                        // Shifts the destination so the selected child's alignment point coincides
                        // with the destination viewport's. With Start alignment, a destination Y
                        // of 950 and a child at Y 900 give Y 900.
                        dest.X -= (targetPoint.X - selectedItemPoint.X);
                        dest.Y -= (targetPoint.Y - selectedItemPoint.Y);

                        // The shift can push past the content edges, so the result is clamped into
                        // the scrollable range.
                        dest = AdjustScrollPosition(dest);
                    }
                }
                else if (SnapType == SnapPointsType.Mandatory)
                {
                    var itemBound = new Rect(dest.X, dest.Y, _scrollView.Width - _scrollView.Padding.HorizontalThickness, _scrollView.Height - _scrollView.Padding.VerticalThickness);
                    var targetPoint = GetTargetPoint(itemBound);
                    // Falls back to the group itself when FindItem yields null, so PointSelector
                    // always receives a view.
                    var closeView = FindItem(group, targetPoint, PointSelector) ?? group;

                    var selectedItemPoint = PointSelector(closeView);

                    dest.X -= (targetPoint.X - selectedItemPoint.X);
                    dest.Y -= (targetPoint.Y - selectedItemPoint.Y);

                    dest = AdjustScrollPosition(dest);
                }
                return dest;
            }

            /// <summary>
            /// The viewport's reference point for the alignment, matching PointSelector for
            /// children; an unmatched alignment gives the origin.
            /// </summary>
            Point GetTargetPoint(Rect bound)
            {
                switch (Alignment)
                {
                    case SnapPointsAlignment.Center:
                        return bound.Center;
                    case SnapPointsAlignment.Start:
                        return bound.Location;
                    case SnapPointsAlignment.End:
                        return new Point(bound.Right, bound.Bottom);
                }
                return Point.Zero;
            }

            void OnDragFinished(object sender, DragEventArgs e)
            {
                if (SnapType == SnapPointsType.None)
                {
                    return;
                }

                // A drag that ends while the view is still scrolling is left alone; only a resting
                // viewport is corrected here.
                if (this._scrollView.IsScrolling)
                {
                    return;
                }

                if (_scrollView.Content is ViewGroup group && group.Count > 0)
                {
                    var vp = _scrollView.ViewPort;
                    var targetPoint = GetTargetPoint(vp);
                    var closeView = FindItem(group, targetPoint, PointSelector);

                    var selectedItemPoint = PointSelector(closeView);

                    // The view is already aligned when the two points coincide. Otherwise the
                    // nearest child is scrolled to, animated, with the ScrollToPosition that
                    // matches the alignment.
                    if (targetPoint.Distance(selectedItemPoint) > 0)
                    {
                        _scrollView.ScrollTo(closeView, true, Alignment switch
                        {
                            SnapPointsAlignment.Start => ScrollToPosition.Start,
                            SnapPointsAlignment.Center => ScrollToPosition.Center,
                            SnapPointsAlignment.End => ScrollToPosition.End,
                            _=> ScrollToPosition.MakeVisible,
                        });
                    }
                }
            }

            void OnDragStarted(object sender, DragEventArgs e)
            {
                // Records the starting child only for MandatorySingle. Any other mode, or empty
                // content, clears it, which makes DestinationHandler return destinations unchanged
                // in MandatorySingle.
                if (SnapType == SnapPointsType.MandatorySingle)
                {
                    if (_scrollView.Content is ViewGroup group && group.Count > 0)
                    {
                        _currentView = FindItem(group, GetTargetPoint(_scrollView.ViewPort), PointSelector);
                        return;
                    }
                }
                _currentView = null;
            }

            Point AdjustScrollPosition(Point position)
            {
                // Make sure scroll point is over 0(zero)
                position.X = MathF.Max(0, position.X);
                position.Y = MathF.Max(0, position.Y);

                // Make sure scroll is not out of bound
                var maxScrollHeight = MathF.Max(0, _scrollView.Content.Height + _scrollView.Content.LayoutParam().Margin.VerticalThickness - (_scrollView.Height - _scrollView.Padding.VerticalThickness));
                var maxScrollWidth = MathF.Max(0, _scrollView.Content.Width + _scrollView.Content.LayoutParam().Margin.HorizontalThickness - (_scrollView.Width - _scrollView.Padding.HorizontalThickness));
                position.Y = position.Y.Clamp(0, maxScrollHeight);
                position.X = position.X.Clamp(0, maxScrollWidth);
                return position;
            }

            /// <summary>
            /// Linear scan returning the child whose selected point is closest to the given point.
            /// On a tie the earlier child is kept, and an empty group gives null.
            /// </summary>
            static View FindItem(ViewGroup group, Point center, Func<View, Point> positionSelector)
            {
                double distance = double.MaxValue;
                View targetView = null;
                foreach (var child in group)
                {
                    var pos = positionSelector(child);
                    if (pos.Distance(center) < distance)
                    {
                        distance = pos.Distance(center);
                        targetView = child;
                    }
                }

                return targetView;
            }
        }

        /// <summary>
        /// Selects the location to stop the scrolling after a drag ends.
        /// This is accomplished by wiring a dragged event handler on the ScrollView and snapping to the end of an element.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="scrollView"></param>
        /// <param name="snapType">Specify the snap point type.</param>
        /// <param name="align">Specifies how the scroll view's content will stop.</param>
        /// <returns></returns>
        /// <example>
        /// 
        /// <code>
        /// var scrollView=new ScrollView(){Content=contents}.SetSnap(SnapPointsType.Mandatory, SnapPointsAlignment.Start);
        /// </code>
        /// </example>
        public static T SetSnap<T>(this T scrollView, SnapPointsType snapType, SnapPointsAlignment align) where T : ScrollLayout
        {
            // None removes the state object and its hooks entirely instead of storing None.
            if (snapType == SnapPointsType.None)
            {
                scrollView.ClearSnapData();
            }
            else
            {
                // Reuses attached state if present, so calling SetSnap again only updates the type
                // and alignment without adding more event handlers.
                var data = scrollView.GetSnapData();
                data.SnapType = snapType;
                data.Alignment = align;
            }
            return scrollView;
        }

        static SnapControlData GetSnapData(this ScrollLayout scrollview)
        {
            // Get-or-create: the first call constructs the state, which hooks the events, and
            // attaches it to the view.
            var data = scrollview.GetAttached<SnapControlData>();
            if (data == null)
            {
                data = new SnapControlData(scrollview);
                scrollview.SetAttached(data);
            }
            return data;
        }

        static void ClearSnapData(this ScrollLayout scrollview)
        {
            // GetSnapData creates state if none exists, so clearing a view that never snapped
            // builds one and unhooks it before detaching.
            scrollview.GetSnapData().Clear();
            scrollview.ClearAttached<SnapControlData>();
        }
    }
}
