/*
 * Adds snap-to-item behaviour to a Scrollable by attaching a SnapControlData object that watches
 * drags and rewrites scroll destinations. SetSnap creates or updates the attached data, or
 * detaches it for None. When a Mandatory or Page drag starts, the data records which child of the
 * content ViewGroup sits at the viewport's alignment point. When the Scrollable asks for a
 * destination, the handler shifts it so a child's alignment point lands on the viewport's; when a
 * drag ends with no scrolling under way, it scrolls to the nearest child.
 */
using System;
using System.Linq;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components
{
    public static class SnapControlExtensions
    {
        /// <summary>
        /// Returns the same Scrollable for chaining. Repeated calls with a non-None type reuse the
        /// attached data, so its handlers are not subscribed twice.
        /// </summary>
        public static T SetSnap<T>(this T Scrollable, SnapPointsType snapType, SnapPointsAlignment align)
            where T : Scrollable
        {
            if (snapType == SnapPointsType.None)
            {
                Scrollable.ClearSnapData();
            }
            else
            {
                var data = Scrollable.GetSnapData();
                data.SnapType = snapType;
                data.Alignment = align;
            }
            return Scrollable;
        }

        internal static SnapControlData GetSnapData(this Scrollable Scrollable)
        {
            // Get-or-create: the constructor hooks the drag events and the destination handler, so
            // they are attached once per Scrollable until cleared.
            var data = Scrollable.GetAttached<SnapControlData>();
            if (data == null)
            {
                data = new SnapControlData(Scrollable);
                Scrollable.SetAttached(data);
            }
            return data;
        }
        private static void ClearSnapData(this Scrollable Scrollable)
        {
            // Events and the handler are unhooked before detaching, so the discarded object stops
            // receiving drags.
            Scrollable.GetSnapData().Clear();
            Scrollable.ClearAttached<SnapControlData>();
        }

        internal class SnapControlData
        {

            /// <summary>
            /// The item that the last computed destination resolves to, exposed as DestinationView.
            /// </summary>
            private View _destinationView;

            /// <summary>
            /// The item at the alignment point when a Mandatory or Page drag started; it is null
            /// otherwise and after each drag ends.
            /// </summary>
            private View _currentView;

            private readonly Scrollable _Scrollable;

            public SnapPointsType SnapType { get; set; }

            public SnapPointsAlignment Alignment { get; set; }

            public View DestinationView { get => _destinationView; }

            public SnapControlData(Scrollable Scrollable)
            {
                _Scrollable = Scrollable;
                _Scrollable.DragStarted += OnDragStarted;
                _Scrollable.DragFinished += OnDragFinished;
                // This replaces any handler already set on the Scrollable, and Clear resets it to
                // null rather than restoring a previous one.
                _Scrollable.ScrollingDestinationHandler = DestinationHandler;
            }

            private Func<View, Point> PointSelector
            {
                get
                {
                    Func<View, Point> select;
                    switch (Alignment)
                    {
                        case SnapPointsAlignment.Center:
                            // These are the item's center, top-left corner or bottom-right corner
                            // in its parent's coordinates; an unknown alignment uses the top-left
                            // corner.
                            select = v => new Rect(v.X, v.Y, v.Width, v.Height).Center;
                            break;
                        case SnapPointsAlignment.Start:
                            select = (v) => { return v.Position(); };
                            break;
                        case SnapPointsAlignment.End:
                            select = (v) => { return new Point(v.X + v.Width, v.Y + v.Height); };
                            break;
                        default:
                            select = (v) => { return v.Position(); };
                            break;
                    }
                    return select;
                }
            }


            public void Clear()
            {
                _Scrollable.DragStarted -= OnDragStarted;
                _Scrollable.DragFinished -= OnDragFinished;
                _Scrollable.ScrollingDestinationHandler = null;
            }

            private Point DestinationHandler(Point dest)
            {
                if (SnapType == SnapPointsType.None)
                {
                    return dest;
                }

                var group = _Scrollable.Content as ViewGroup;
                if (group == null || group.Count == 0)
                {
                    return dest;
                }

                if (SnapType == SnapPointsType.Mandatory || SnapType == SnapPointsType.Page)
                {
                    // Mandatory and Page snap only while a drag is tracked; without _currentView
                    // the destination passes through unchanged.
                    if (_currentView != null)
                    {
                        var vp = _Scrollable.ViewPort;
                        // The direction of travel, compared with the current viewport origin.
                        var isRight = dest.X > vp.X;
                        var isDown = dest.Y > vp.Y;

                        // The viewport rectangle at the requested destination, sized as the
                        // Scrollable minus its padding.
                        Rect destVp = new Rect(dest.X, dest.Y, _Scrollable.Width - _Scrollable.Padding.HorizontalThickness, _Scrollable.Height - _Scrollable.Padding.VerticalThickness);

                        View destView = FindItem(group, GetTargetPoint(destVp), PointSelector);
                        View currentView = FindItem(group, GetTargetPoint(_Scrollable.ViewPort), PointSelector);
                        // If the destination lands on another item while the viewport still shows
                        // the drag's starting item, the target advances exactly one item, so a
                        // fast fling moves one item at most. Otherwise the item nearest the
                        // current viewport is kept.
                        if (destView != _currentView && _currentView == currentView)
                        {
                            // The step is +1 toward right or down and -1 back; with both axes
                            // free, the axis with the larger movement decides.
                            int index;
                            if (_Scrollable.ScrollDirection == ScrollDirection.Horizontal)
                                index = isRight ? 1 : -1;
                            else if (_Scrollable.ScrollDirection == ScrollDirection.Vertical)
                                index = isDown ? 1 : -1;
                            else
                                index = Math.Abs(vp.X - destVp.X) > Math.Abs(vp.Y - destVp.Y) ? (isRight ? 1 : -1) : (isDown ? 1 : -1);

                            // The index is clamped to the children, so item 2 of 3 moving +1 stays
                            // at index 2.
                            var targetItemIndex = Math.Max(Math.Min(group.Children.IndexOf(currentView) + index, group.Children.Count - 1), 0);
                            currentView = group[targetItemIndex];
                        }

                        // The destination shifts by the gap between the viewport's alignment point
                        // and the target item's. With Start alignment, a destination Y of 350 and
                        // an item at Y 300, dest.Y becomes 300.
                        var dRef = GetTargetPoint(destVp);
                        var dTarget = PointSelector(currentView);
                        dest.X -= dRef.X - dTarget.X;
                        dest.Y -= dRef.Y - dTarget.Y;

                        dest = AdjustScrollPosition(dest);
                    }
                }
                else if (SnapType == SnapPointsType.Optional)
                {
                    // Optional snaps every destination to its nearest item with no one-item limit,
                    // and falls back to the group itself if no item is found.
                    var vp = new Rect(dest.X, dest.Y, _Scrollable.Width - _Scrollable.Padding.HorizontalThickness, _Scrollable.Height - _Scrollable.Padding.VerticalThickness);
                    var pivot = GetTargetPoint(vp);
                    var target = PointSelector(FindItem(group, pivot, PointSelector) ?? group);
                    dest.X -= pivot.X - target.X;
                    dest.Y -= pivot.Y - target.Y;
                    dest = AdjustScrollPosition(dest);
                }
                // The item that will rest at the alignment point, whatever started the scroll.
                _destinationView = FindItem(group, GetTargetPoint(new Rect(dest.X, dest.Y, _Scrollable.Width - _Scrollable.Padding.HorizontalThickness, _Scrollable.Height - _Scrollable.Padding.VerticalThickness)), PointSelector);
                return dest;
            }

            /// <summary>
            /// This is the alignment point of a viewport rectangle, matched against PointSelector
            /// on items; an unknown alignment returns Point.Zero.
            /// </summary>
            internal Point GetTargetPoint(Rect bound)
            {
                switch (Alignment)
                {
                    case SnapPointsAlignment.Center:
                        return bound.Center;
                    case SnapPointsAlignment.Start:
                        return bound.Location;
                    case SnapPointsAlignment.End:
                        return new Point(bound.Right, bound.Bottom);
                    default:
                        return Point.Zero;
                }
            }

            private void OnDragFinished(object sender, DragEventArgs e)
            {
                // Resetting first keeps destinations computed outside a drag from being limited to
                // one item.
                _currentView = null;
                if (SnapType == SnapPointsType.None)
                {
                    return;
                }

                // While scrolling continues, as after a fling, the destination handler does the
                // snapping, so only a drag that stops in place snaps here.
                if (_Scrollable.IsScrolling)
                {
                    return;
                }

                var group = _Scrollable.Content as ViewGroup;
                if (group != null && group.Count > 0)
                {
                    var vp = _Scrollable.ViewPort;
                    var pivot = GetTargetPoint(vp);
                    var view = FindItem(group, pivot, PointSelector);
                    var position = PointSelector(view);
                    // The view scrolls, with animation, only when the nearest item is not already
                    // aligned.
                    if (pivot.Distance(position) > 0)
                    {
                        _Scrollable.ScrollTo(view, true, Alignment switch
                        {
                            SnapPointsAlignment.Start => ScrollToPosition.Start,
                            SnapPointsAlignment.Center => ScrollToPosition.Center,
                            SnapPointsAlignment.End => ScrollToPosition.End,
                            _ => ScrollToPosition.MakeVisible,
                        });
                    }
                }
            }

            private void OnDragStarted(object sender, DragEventArgs e)
            {
                // Only Mandatory and Page need the starting item, because only they limit a drag
                // to one item.
                if (SnapType == SnapPointsType.Mandatory || SnapType == SnapPointsType.Page)
                {
                    var group = _Scrollable.Content as ViewGroup;
                    if (group != null && group.Count > 0)
                    {
                        _currentView = FindItem(group, GetTargetPoint(_Scrollable.ViewPort), PointSelector);
                    }
                    else
                    {
                        _currentView = null;
                    }
                }
                else
                {
                    _currentView = null;
                }
            }


            /// <summary>
            /// The position is kept between 0 and the content's extent (size plus margins) minus
            /// the padded viewport. Content 1000 high in a 400 view without padding or margin gives
            /// maxY 600, and shorter content gives 0.
            /// </summary>
            private Point AdjustScrollPosition(Point position)
            {
                position.X = MathF.Max(0, position.X);
                position.Y = MathF.Max(0, position.Y);

                var maxY = MathF.Max(0, _Scrollable.Content.Height + _Scrollable.Content.LayoutParam().Margin.VerticalThickness - (_Scrollable.Height - _Scrollable.Padding.VerticalThickness));
                var maxX = MathF.Max(0, _Scrollable.Content.Width + _Scrollable.Content.LayoutParam().Margin.HorizontalThickness - (_Scrollable.Width - _Scrollable.Padding.HorizontalThickness));

                position.Y = position.Y.Clamp(0, maxY);
                position.X = position.X.Clamp(0, maxX);

                return position;
            }

            internal View FindCurrentView()
            {
                return FindItem(_Scrollable.Content as ViewGroup, GetTargetPoint(_Scrollable.ViewPort), PointSelector);
            }

            /// <summary>
            /// A linear scan for the item whose selected point is nearest to center. On ties the
            /// first item wins, and an empty group gives null.
            /// </summary>
            private static View FindItem(ViewGroup group, Point center, Func<View, Point> positionSelector)
            {
                var mind = double.MaxValue;
                View ret = null;

                foreach (var item in group)
                {
                    var p = positionSelector(item);

                    if (p.Distance(center) < mind)
                    {
                        mind = p.Distance(center);
                        ret = item;
                    }
                }

                return ret;
            }
        }
    }
}
