/*
 * Lays out recycler items in a grid of _spanCount spans, one run at a time (a row when vertical, a
 * column when IsHorizontal), and grows or trims that layout as the view scrolls. Fill calls
 * LayoutChunk over and over. Each call picks items whose span sizes fit one run, measures and
 * aligns them, places the run after or before _layoutViewPort, and grows that region. The scroll
 * methods call Fill near the region's edges, and RecycleOutOfSightView shrinks the region by
 * recycling runs far outside the viewport. With an ItemAnimator attached, Add and Remove changes
 * are batched into one deferred pass that snapshots bounds, relays out and animates.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using Tizen.UI.Layouts;
using Tizen.UI.Internal;

namespace Tizen.UI.Components.Recycler
{
    public class GridLayoutManager : LayoutManager
    {
        /// <summary>
        /// Region of the InnerScroller covered by the runs laid out now. The layout entry points
        /// reset it to an empty rect at the origin. LayoutChunk grows it by one run thickness per
        /// call, and RecycleOutOfSightViewItems moves its start and shrinks its length when runs
        /// are dropped.
        /// </summary>
        internal Rect _layoutViewPort;
        /// <summary>
        /// Number of spans across one run. Span indexes are reduced modulo it, span sizes are
        /// compared against it, and LayoutChunk divides the cross-axis length by it to get one
        /// span's length.
        /// </summary>
        internal uint _spanCount;
        /// <summary>
        /// While true, OnLayoutChildren returns at once, without recycling or laying out anything.
        /// </summary>
        private bool _isBatchUpdate = false;

        /// <summary>
        /// Set when an Add or Remove change arrives with an animator attached. It only decides
        /// whether a deferred animation pass must be queued, and it is cleared again at the end of
        /// OnChildrenChanged.
        /// </summary>
        private bool _needAnimation = false;
        /// <summary>
        /// True from queuing the deferred animation pass until that pass has run. While it is set,
        /// further Add or Remove changes only extend the pending item sets instead of queuing
        /// another handler.
        /// </summary>
        private bool _isAnimationPending = false;
        /// <summary>
        /// True while _snapBounds and _snapBodyBounds hold a snapshot that RunSnapChangedChildren
        /// has not consumed yet; SnapChildrenBounds does nothing while it is set.
        /// </summary>
        private bool _isSnapped = false;

        private IItemAnimator _itemAnimator = null;
        /// <summary>
        /// Handler that waits for the ItemAnimator's Remove animation to finish. At most one is
        /// attached at a time, and it detaches and nulls itself when it fires.
        /// </summary>
        private EventHandler<AnimationFinishedEventArgs> _animatorRemoveHandler;

        /// <summary>
        /// Viewport lengths are read from the RecyclerView on every access, so they follow its
        /// current size.
        /// </summary>
        private float _width => RecyclerView.Width;
        private float _height => RecyclerView.Height;
        /// <summary>
        /// Grouping is checked against the current adapter on each access. _groupAdapter is null
        /// when the adapter does not implement IGroupedAdapter, which is why callers test
        /// _isGrouped first.
        /// </summary>
        private bool _isGrouped => RecyclerView.Adapter is IGroupedAdapter;
        private IGroupedAdapter _groupAdapter => RecyclerView.Adapter as IGroupedAdapter;

        /// <summary>
        /// Span index for each adapter position. GetSpanIndex fills it from its cumulative sum,
        /// SetSpanIndex overwrites entries with the index LayoutChunk actually assigned, and a
        /// SpanCount change clears it.
        /// </summary>
        internal Dictionary<int, uint> _spanIndexCache = new Dictionary<int, uint>();

        /// <summary>
        /// Items from pending Add and Remove changes, keyed by the bound object. When the deferred
        /// pass runs, views are matched against these sets through their holder's BindingContext.
        /// </summary>
        private HashSet<object> _newItemsList = new HashSet<object>();
        private HashSet<object> _removedItemsList = new HashSet<object>();
        /// <summary>
        /// Bounds of each child and group body before a relayout, keyed by BindingContext, so a
        /// data item can be found again after it is rebound to a different view.
        /// </summary>
        private Dictionary<object, Rect> _snapBounds = new Dictionary<object, Rect>();
        private Dictionary<object, Rect> _snapBodyBounds = new Dictionary<object, Rect>();

        /// <summary>
        /// Span info cached per position for GetSpanInfo; only InvalidateCache clears it, not
        /// ClearSpanIndexCache.
        /// </summary>
        private Dictionary<int, SpanInfo> _spanCache = new Dictionary<int, SpanInfo>();
        private struct SpanInfo
        {
            public int Index;
            public int Size;
        }

        /// <summary>
        /// The value is stored in the field directly rather than through the SpanCount setter, so
        /// the span index cache is not touched.
        /// </summary>
        public GridLayoutManager(uint spanCount = 1)
        {
            _spanCount = spanCount;
        }

        /// <summary>
        /// The animator is handed the RecyclerView only if one is already attached to this manager.
        /// Assigning the same instance again does nothing, and assigning null just stores null.
        /// </summary>
        public IItemAnimator ItemAnimator
        {
            get
            {
                return _itemAnimator;
            }
            set
            {
                if (_itemAnimator != value)
                {
                    _itemAnimator = value;

                    if (_itemAnimator != null && RecyclerView != null)
                    {
                        _itemAnimator.RecyclerView = RecyclerView;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the scroll axis. When true, runs are columns stacked along X; when false, runs
        /// are rows stacked along Y. Most of the layout code branches on this to swap the roles of
        /// width and height.
        /// </summary>
        public bool IsHorizontal { get; set; } = false;

        /// <summary>
        /// Exactly one axis scrolls, decided by IsHorizontal.
        /// </summary>
        public override bool CanScrollHorizontally => IsHorizontal;

        public override bool CanScrollVertically => !IsHorizontal;
        
        /// <summary>
        /// Zero is logged and ignored, so the old count stays. Any other new value replaces the
        /// count and empties the span index cache, because cached indexes were reduced modulo the
        /// old count. _spanCache is left as it is.
        /// </summary>
        public virtual uint SpanCount
        {
            get
            {
                return _spanCount;
            }
            set
            {
                if (value == 0)
                {
                    Log.Error($"SpanCount is must be greater than zero. SpanCount: {value}");
                    return;
                }

                if (_spanCount != value)
                {
                    _spanCount = value;

                    // Span 정보가 변경되면 캐시를 초기화합니다.
                    ClearSpanIndexCache();
                }
            }
        }

        /// <summary>
        /// The setter only stores the flag. Clearing it does not relay out, so a caller ending a
        /// batch must request layout itself.
        /// </summary>
        internal bool IsBatchUpdate
        {
            get
            {
                return _isBatchUpdate;
            }
            set
            {
                if (_isBatchUpdate != value)
                {
                    _isBatchUpdate = value;
                }

            }
        }

        /// <summary>
        /// Without an animator, when not on a window, or with null args, the change is applied by
        /// an immediate relayout. Otherwise Add and Remove are recorded and deferred to one handler
        /// on the next layout iteration, while Replace, Move and Reset still relayout at once.
        /// </summary>
        public override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            Log.Info($"[GridLayoutManager] OnChildrenChanged: {e.Action}");
            if (ItemAnimator != null && RecyclerView.IsOnWindow && e != null)
            { 
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        _needAnimation = true;
                        if (e.NewItems != null)
                        {
                            foreach (var item in e.NewItems)
                            {
                                _newItemsList.Add(item);
                            }                            
                        }
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        _needAnimation = true;
                        if (e.OldItems != null)
                        {
                            foreach (var item in e.OldItems)
                            {
                                _removedItemsList.Add(item);
                            }
                        }
                        break;
                    default:
                        OnLayoutChildren();
                        break;
                }

                // The pass is queued only when none is pending. Add or Remove events that arrive
                // before it runs just extend _newItemsList and _removedItemsList, and the lambda
                // reads those sets when it runs, not when it is queued.
                if (_needAnimation == true && _isAnimationPending == false)
                {
                    ProcessorController.Instance.LayoutIterationOnce += (_, _) =>
                    {
                        if (RecyclerView.IsOnWindow && RecyclerView.IsVisible)
                        {
                            // For adds, old bounds are snapshotted first, then the relayout gives
                            // new items their views. Only children whose bound object came from an
                            // Add are animated in. Items shifted by the insertion are animated
                            // later by RunSnapChangedChildren, which compares them against the
                            // snapshot.
                            if (_newItemsList.Count > 0)
                            {
                                SnapChildrenBounds();

                                OnLayoutChildren();
                                foreach (var child in RecyclerView.InnerScroller.Children)
                                {
                                    if (_newItemsList.Contains(child.Holder().BindingContext))
                                    {
                                        ItemAnimator.AnimateAdd(child.Holder());
                                    }
                                }

                                // Group body views live in RecycleBody, not in Children, so they
                                // are checked separately.
                                if (_isGrouped && _groupAdapter.HasGroupBody)
                                {
                                    foreach (var child in RecyclerView.InnerScroller.RecycleBody)
                                    {
                                        if (_newItemsList.Contains(child.Holder().BindingContext))
                                        {
                                            ItemAnimator.AnimateAdd(child.Holder());
                                        }
                                    }
                                }
                            }

                            // Removes are animated on the views that still show the removed items.
                            // The relayout, which recycles every child, waits in
                            // _animatorRemoveHandler until the Remove animation has finished.
                            if (_removedItemsList.Count > 0)
                            {
                                if (_animatorRemoveHandler == null)
                                {
                                    // Every AnimationFinished event reaches this handler, but only
                                    // a Remove completion acts. It then takes a fresh snapshot,
                                    // relays out, animates the items that moved into the freed
                                    // space, and starts those animations.
                                    _animatorRemoveHandler = (sender, args) =>
                                    {
                                        if (args.AnimationType == AnimationType.Remove)
                                        {
                                            // It detaches itself before doing the work, so later
                                            // finished events do not repeat the relayout.
                                            ItemAnimator.AnimationFinished -= _animatorRemoveHandler;
                                            _animatorRemoveHandler = null;
                                            SnapChildrenBounds();

                                            OnLayoutChildren();
                                            RunSnapChangedChildren();

                                            ItemAnimator.RunPendingAnimations();
                                        }
                                    };
                                    ItemAnimator.AnimationFinished += _animatorRemoveHandler;
                                }

                                foreach (var child in RecyclerView.InnerScroller.Children)
                                {
                                    if (_removedItemsList.Contains(child.Holder().BindingContext))
                                    {
                                        ItemAnimator.AnimateRemove(child.Holder());
                                    }
                                }

                                if (_isGrouped && _groupAdapter.HasGroupBody)
                                {
                                    foreach (var child in RecyclerView.InnerScroller.RecycleBody)
                                    {
                                        if (_removedItemsList.Contains(child.Holder().BindingContext))
                                        {
                                            ItemAnimator.AnimateRemove(child.Holder());
                                        }
                                    }
                                }
                            }

                            // After an Add, this animates the items moved by the relayout and
                            // consumes the snapshot. In a remove-only pass no snapshot exists yet,
                            // so it does nothing and the move animations come from the
                            // Remove-finished handler instead.
                            RunSnapChangedChildren();
                            ItemAnimator.RunPendingAnimations();
                        }
                        else
                        {
                            // The view is not visible, so the change is applied without any
                            // animation.
                            OnLayoutChildren();
                        }
                            

                        // Both branches clear the sets and reset the pending flag, so the next Add
                        // or Remove queues a fresh pass.
                        _newItemsList.Clear();
                        _removedItemsList.Clear();
                        _isAnimationPending = false;
                    };
                    ProcessorController.Instance.Awake();
                    _isAnimationPending = true;
                }
                _needAnimation = false;
            }
            else
            {
                OnLayoutChildren();
            }
        }

        /// <summary>
        /// Rebuilds the layout from scratch. Every child is recycled, _layoutViewPort restarts
        /// empty at the origin, and runs are filled from FirstRealizedPosition far enough to cover
        /// the scroll offset, one viewport and the prefetch margin. If the content then ends before
        /// the viewport does, for example after removals, it scrolls back so the content end meets
        /// the viewport end, never past 0.
        /// </summary>
        public override void OnLayoutChildren()
        {
            if (IsBatchUpdate)
            {
                return;
            }
            Log.Info($"[GridLayoutManager] OnLayoutChildren");

            RecycleCreatedView();

            _layoutViewPort = new Rect();
            float requested;
            var viewPort = RecyclerView.ViewPort;
            var position = RecyclerView.FirstRealizedPosition();
            if (IsHorizontal)
            {
                _layoutViewPort.Width = 0.0f;
                _layoutViewPort.Height = _height;
                // Example: width 400, ViewPort.Left 1000 and PrefetchBaseSize 200 give requested
                // 1600, since _layoutViewPort.Left is 0 here.
                requested = _width + (RecyclerView.ViewPort.Left - _layoutViewPort.Left) + RecyclerView.PrefetchBaseSize;
                _layoutViewPort.Width += Fill((int)requested, position);

                // Example: content right edge 1200 with viewport Left 1000 and Width 400. Since
                // 1200 < 1400, the target offset is 1200 - 400 = 800, so ScrollBy(-200) pulls the
                // view back onto the content.
                if (_layoutViewPort.Left + _layoutViewPort.Width < viewPort.Left + viewPort.Width)
                {
                    var scrollingOffset = _layoutViewPort.Left + _layoutViewPort.Width - viewPort.Width;
                    scrollingOffset = MathF.Max(0, scrollingOffset);
                    if (scrollingOffset != viewPort.Left)
                    {
                        RecyclerView.ScrollBy(scrollingOffset - viewPort.Left, 0.0f);
                    }
                }
            }
            else
            {
                _layoutViewPort.Height = 0.0f;
                _layoutViewPort.Width = _width;
                // Same as the horizontal branch but along Y: the offset to the viewport top plus
                // one height plus the prefetch margin.
                requested = _height + (viewPort.Top - _layoutViewPort.Top) + RecyclerView.PrefetchBaseSize;
                _layoutViewPort.Height += Fill((int)requested, position);

                if (_layoutViewPort.Top + _layoutViewPort.Height < viewPort.Top + viewPort.Height)
                {
                    var scrollingOffset = _layoutViewPort.Top + _layoutViewPort.Height - viewPort.Height;
                    // The offset is clamped at 0, so content shorter than the viewport stays
                    // anchored at the top instead of asking for a negative scroll.
                    scrollingOffset = MathF.Max(0, scrollingOffset);
                    if (scrollingOffset != viewPort.Top)
                    {
                        RecyclerView.ScrollBy(0.0f, scrollingOffset - viewPort.Top);
                    }
                }
            }
        }

        /// <summary>
        /// Clears any existing children and the layout region. It then pins the InnerScroller's
        /// cross-axis length to the RecyclerView's, so runs are laid against a fixed cross-axis
        /// length.
        /// </summary>
        public override void Initialize()
        {
            RecycleCreatedView();

            _layoutViewPort = new Rect();
            if (IsHorizontal)
            {
                RecyclerView.InnerScroller.Height = RecyclerView.Height;
            }
            else
            {
                RecyclerView.InnerScroller.Width = RecyclerView.Width;
            }
        }

        /// <summary>
        /// Lays runs with LayoutChunk until at least |requested| pixels along the scroll axis are
        /// covered or positions run out, then places the group bodies. A position of -1 continues
        /// from the realized range: after the last realized item for positive requests, before the
        /// first for negative ones. The result has the sign of requested. Example: requested -300
        /// with runs 120 thick lays three runs (360 pixels) and returns -360; requested 0 lays
        /// nothing.
        /// </summary>
        public virtual int Fill(int requested, int position = -1)
        {
            int filled = 0;
            int nextPosition = position == -1 ? (requested > 0 ? RecyclerView.LastRealizedPosition() + 1 : RecyclerView.FirstRealizedPosition() - 1) : position;
            int direction = requested > 0 ? 1 : -1;
            int absRequested = Math.Abs(requested);

            // LayoutChunk advances nextPosition itself, even when it lays nothing, so the loop
            // cannot stall on one position. filled can overshoot the request by up to one run.
            while (absRequested > filled && IsValidPosition(nextPosition))
            {
                filled += LayoutChunk(ref nextPosition, direction);
            }

            UpdateGroupBody();

            return filled * direction;
        }

        /// <summary>
        /// Returns how far the scroll may go. When enough laid content lies beyond the viewport
        /// edge, the full dx is allowed without laying anything. Otherwise gap is the laid content
        /// still beyond the edge, Fill lays the rest, and the result is capped at dx. Example: dx
        /// 100, laid right edge 1050, viewport right 1000 gives gap 50. Fill(50) lays a 120 column,
        /// and min(100, 170) = 100. At the end of the list Fill returns 0, so the scroll stops
        /// after 50.
        /// </summary>
        public override int ScrollHorizontallyBy(int dx)
        {
            int scrolled = 0;
            int gap = 0;

            if (dx > 0) // 아이템이 보이지 않으면 스크롤 하지 않음
            {
                if (_layoutViewPort.Right > RecyclerView.LastViewPort.Right + dx)
                {
                    return dx;
                }

                gap = (int)MathF.Max(_layoutViewPort.Right - RecyclerView.LastViewPort.Right, 0);
                scrolled = (int)MathF.Min(dx, gap + Fill(dx - gap));
            }
            else
            {
                // The backward case mirrors the forward one with negative values. Example: dx
                // -100, laid left 950, viewport left 1000 gives gap -50. Fill(-50) lays a 120
                // column and returns -120, and max(-100, -170) = -100.
                if (_layoutViewPort.Left < RecyclerView.LastViewPort.Left + dx)
                {
                    return dx;
                }
                gap = (int)(_layoutViewPort.Left - RecyclerView.LastViewPort.Left);
                scrolled = (int)MathF.Max(dx, gap + Fill(dx - gap));
            }

            return scrolled;
        }

        /// <summary>
        /// Applies the same rule as ScrollHorizontallyBy to Bottom and Top.
        /// </summary>
        public override int ScrollVerticallyBy(int dy)
        {
            int scrolled = 0;
            int gap = 0;

            if (dy > 0) // 아이템이 보이지 않으면 스크롤 하지 않음
            {
                if (_layoutViewPort.Bottom > RecyclerView.LastViewPort.Bottom + dy)
                {
                    return dy;
                }

                gap = (int)MathF.Max(_layoutViewPort.Bottom - RecyclerView.LastViewPort.Bottom, 0);
                scrolled = (int)MathF.Min(dy, gap + Fill(dy - gap));
            }
            else
            {
                if (_layoutViewPort.Top < RecyclerView.LastViewPort.Top + dy)
                {
                    return dy;
                }
                gap = (int)(_layoutViewPort.Top - RecyclerView.LastViewPort.Top);
                scrolled = (int)MathF.Max(dy, gap + Fill(dy - gap));
            }

            return scrolled;
        }

        /// <summary>
        /// Scroll metrics are counted in items, not pixels, and are 0 on the axis that does not
        /// scroll.
        /// </summary>
        public override int ComputeVerticalScrollRange(int first, int last)
        {
            if (IsHorizontal)
            {
                return 0;
            }

            return ComputeScrollRange(first, last);
        }

        public override int ComputeVerticalScrollOffset(int first, int last)
        {
            if (IsHorizontal)
            {
                return 0;
            }

            return ComputeScrollOffset(first, last);
        }

        public override int ComputeVerticalScrollExtent(int first, int last)
        {
            if (IsHorizontal)
            {
                return 0;
            }

            return ComputeScrollExtent(first, last);
        }

        public override int ComputeHorizontalScrollRange(int first, int last)
        {
            if (!IsHorizontal)
            {
                return 0;
            }

            return ComputeScrollRange(first, last);
        }

        public override int ComputeHorizontalScrollOffset(int first, int last)
        {
            if (!IsHorizontal)
            {
                return 0;
            }

            return ComputeScrollOffset(first, last);
        }

        public override int ComputeHorizontalScrollExtent(int first, int last)
        {
            if (!IsHorizontal)
            {
                return 0;
            }

            return ComputeScrollExtent(first, last);
        }

        /// <summary>
        /// Walks the children by index in groups that fit one run and collects the groups lying
        /// wholly outside the viewport plus prefetch. They are recycled together after the walk,
        /// and the InnerScroller's size then follows the far edges of the remaining region.
        /// </summary>
        public override void RecycleOutOfSightView()
        {
            var childrenCount = RecyclerView.InnerScroller.Children.Count;

            var i = 0;
            HashSet<View> toRemove = new HashSet<View>();
            // childrenCount is read once. RecycleOutOfSightViewItems returns the index of the next
            // group, so each child is examined only once.
            while (i < childrenCount)
            {
                i = RecycleOutOfSightViewItems(i, toRemove);
            }
            RecycleInvisibleViews(toRemove.ToList());

            RecyclerView.InnerScroller.Height = _layoutViewPort.Bottom;
            RecyclerView.InnerScroller.Width = _layoutViewPort.Right;
        }

        /// <summary>
        /// Rebuilds the layout starting at position. It recycles all children, restarts the region
        /// at the origin and fills exactly one viewport length, without the prefetch margin or
        /// scroll correction that OnLayoutChildren applies. Pending animations are started
        /// afterwards.
        /// </summary>
        public override void LayoutPosition(int position)
        {
            RecycleCreatedView();

            _layoutViewPort.X = 0.0f;
            _layoutViewPort.Y = 0.0f;
            _layoutViewPort.Width = 0.0f;
            _layoutViewPort.Height = 0.0f;
            if (IsHorizontal)
            {
                _layoutViewPort.Height = _height;
                _layoutViewPort.Width += Fill((int)(_width), position);
            }
            else
            {
                _layoutViewPort.Width = _width;
                _layoutViewPort.Height += Fill((int)(_height), position);
            }

            if (ItemAnimator != null)
            {
                ItemAnimator.RunPendingAnimations();
            }
        }

        /// <summary>
        /// Measures against the full RecyclerView width and height.
        /// </summary>
        public override Size MeasureUpdate(View itemView)
        {
            return MeasureUpdate(itemView, _width, _height);
        }

        public override Rect LayoutViewPort
        {
            get { return _layoutViewPort; }
            set { _layoutViewPort = value; }
        }

        /// <summary>
        /// Returns the ratio from the first IGridRelativeSizeHelper among ItemDecorations, or 0,
        /// which LayoutChunk treats as no ratio. The ratio is height over width when vertical and
        /// width over height when horizontal. Group headers get 0, so they keep their measured
        /// size.
        /// </summary>
        private float GetAspectRatio(View view, int position)
        {
            if (_isGrouped == true && _groupAdapter.GetGroupAndIndex(position).Item2 < 0)
            {
                // 항상 ItemDecoration 중 IGridRelativeSizeHelper 를 상속 받은 class가 있는지 확인하여 무시합니다.
                return 0;
            }

            foreach (var item in RecyclerView.ItemDecorations)
            {
                if (item is IGridRelativeSizeHelper relativeSizeHelper)
                {
                    return relativeSizeHelper.GetAspectRatio(view, position, RecyclerView);
                }
            }
            return 0.0f;
        }

        /// <summary>
        /// The first IGridSpanHelper decoration decides how many spans a non-header item takes;
        /// without one the item takes a single span.
        /// </summary>
        private uint GetSpanSize(int position)
        {
            if (_isGrouped == true && _groupAdapter.GetGroupAndIndex(position).Item2 < 0)
            {
                // Grouped Item 의 경우 항상 Group Header 로 SpanCount 만큼 할당합니다.
                // 항상 ItemDecoration 중 IGridSpanHelper 를 상속 받은 class가 있는지 확인하여 무시합니다.
                return SpanCount;
            }

            foreach (var item in RecyclerView.ItemDecorations)
            {
                if (item is IGridSpanHelper spanHelper)
                {
                    return spanHelper.GetSpanSize(position, RecyclerView);
                }
            }
            return 1;
        }

        /// <summary>
        /// Span helpers are asked in decoration order, and the first non-negative answer wins. A
        /// negative answer falls through to the cache, and then to summing the span sizes of all
        /// earlier positions modulo _spanCount. Example with 3 spans and sizes 1, 2, 1: position 3
        /// gets 1, then (1+2)%3 = 0, then (0+1)%3 = 1. LayoutChunk later overwrites the cached
        /// entry with the index it actually assigned.
        /// </summary>
        private uint GetSpanIndex(int position)
        {
            // 1. ItemDecoration에서 제공하는 Span Index 조회
            foreach (var item in RecyclerView.ItemDecorations)
            {
                if (item is IGridSpanHelper spanHelper)
                {
                    int providedIndex = spanHelper.GetSpanIndex(position, RecyclerView);
                    if (providedIndex >= 0)
                    {
                        return (uint)providedIndex;
                    }
                }
            }

            // 2. 캐시 조회
            if (_spanIndexCache.TryGetValue(position, out uint cachedIndex))
            {
                return cachedIndex;
            }

            // 3. 계산
            uint cumulativeSpanSize = 0;
            for (int i = 0; i < position; i++)
            {
                cumulativeSpanSize = (cumulativeSpanSize + GetSpanSize(i)) % _spanCount;
            }

            // 4. 캐시 저장 및 반환
            _spanIndexCache[position] = cumulativeSpanSize;
            return cumulativeSpanSize;
        }

        /// <summary>
        /// An out-of-range index wraps to 0, the start of a run, so the cache never holds a value
        /// of _spanCount or more.
        /// </summary>
        private void SetSpanIndex(int position, uint index)
        {
            if (index >= _spanCount)
            {
                index = 0;
            }
            _spanIndexCache[position] = index;
        }

        /// <summary>
        /// Lays one run and returns its thickness along the scroll axis. Items are taken from
        /// position while their span sizes fit in _spanCount spans. Each is measured in its
        /// cross-axis slot and aligned, then placed after the laid region (direction &gt; 0) or
        /// before it (direction &lt; 0). position is advanced past the run for the next call.
        /// </summary>
        private int LayoutChunk(ref int position, int direction)
        {
            // 레이아웃 청크를 생성 및 레이아웃 좌표 측정
            // group header 의 경우 span 단위가 다르므로 1 column 에 1 item 만 적용
            // direction < 0 인 경우 역순으로 레이아웃 처리, AddChild 는 항상 0 에 삽입되어야 함
            // 즉, 항상 새롭게 추가된 아이템이 translation 0 좌표에 있고 뒷쪽으로 계속 추가되는 형태를 보장해야함
            int count = 0;
            // Spans still free in this run. An item wider than what is left ends the run, and it
            // starts the next run instead.
            int itemCount = (int)_spanCount;
            var itemViews = new List<View>();
            int start = position;
            bool success = false;

            // 역스크롤 시 run 시작 보정: span index 0 에서 멈춰야 span 순서 보장
            // run = run of span 0, 1, 2, ... _spanCount items, 역스크롤 시 서로의 정렬을 위해 항상 시작 index 는 span index 0 이어야함
            if (direction < 0)
            {
                // Example with 3 spans: if position 7 has span index 2 and position 5 has index 0,
                // the walk stops at 5 and the run is rebuilt from there. If no earlier position
                // has index 0, backPos ends at -1 and nothing is laid.
                int backPos = start;
                while (IsValidPosition(backPos) && GetSpanIndex(backPos) != 0)
                {
                    backPos--;
                }
                start = backPos;
            }

            uint spanIndex = 0;

            // count < _spanCount also caps the run at _spanCount items, whatever their span sizes.
            while (count < _spanCount && IsValidPosition(start))
            {
                uint spanSize = GetSpanSize(start);
                if (spanSize > _spanCount)
                {
                    Log.Error($"Item at position {start} requires {spanSize} spans but GridLayoutManager has only {_spanCount} spans. Skipping this item.");
                    start++; // 해당 위치의 아이템을 건너뛰고 다음 아이템으로 진행
                    success = true;
                    continue;
                }

                // This cannot trigger for the first item, which starts with all spans free because
                // oversized items were skipped above.
                if (itemCount < spanSize)
                {
                    break;
                }

                View child = Next(start, 1);

                // child 가 null 인 경우 해당 위치에서 child 를 생성할 수 없으므로 스킵합니다.
                if (child == null)
                {
                    start++;
                    success = true;
                    continue;
                }

                // 중복 추가 방지: 이미 InnerScroller Children에 존재하면 스킵
                if (RecyclerView.InnerScroller.Children.Contains(child))
                {
                    Log.Error($"View at position {start} is already in InnerScroller. Skipping duplicate add.");
                    start++;
                    success = true;
                    continue;
                }

                // ItemSpanSize is read again below, and by RecycleOutOfSightViewItems to regroup
                // children into runs.
                child.Holder().ItemSpanSize = spanSize;
                itemCount -= (int)spanSize;

                // save last span index
                SetSpanIndex(start, spanIndex);
                spanIndex = (spanIndex + spanSize) % _spanCount;

                count++;
                itemViews.Add(child);
                start++;
                success = true;
            }

            // direction < 0 일 때는 되돌아가는 레이아웃이므로 position 은 감소
            if (direction < 0)
            {
                if (count > 0)
                {
                    position = itemViews[0].Holder().Position - 1;
                }
                else
                {
                    position = position + direction;
                }
            }
            else
            {
                position = start;
            }

            // Nothing was laid. If no position was consumed either, position steps once more in
            // the scroll direction so Fill's loop moves on. Returning 0 adds nothing to the
            // region.
            if (count == 0)
            {
                if (success == false)
                {
                    position = position + direction;
                }
                return 0;
            }

            // Add to InnerScroller
            // direction < 0 인 경우 뷰들을 역순으로 추가 (Insert position 0 사용)
            var viewsToAdd = direction < 0 ? itemViews.ToList() : itemViews;
            if (direction < 0)
            {
                viewsToAdd.Reverse();
            }

            foreach (var view in viewsToAdd)
            {
                if (direction > 0)
                {
                    RecyclerView.InnerScroller.Add(view);
                }
                else
                {
                    // direction < 0 인 경우: Insert position 0 을 사용하여 맨 앞에 추가
                    // viewsToAdd 를 역순으로 정렬했으므로 Insert position 0 을 사용해도 Children 순서는 오름차순 유지
                    RecyclerView.InnerScroller.Insert(0, view);
                }
            }

            float dx = 0.0f;
            float dy = 0.0f;

            // Cross-axis start of each slot within the run: offsets[i] is the sum of the slot
            // lengths before item i. Example: width 360 with 3 spans gives 120 per span. Sizes 1
            // and 2 then give slots of 120 and 240, and offsets 0, 120, 360.
            List<float> offsets = new List<float> { 0.0f };

            for (int i = 0; i < count; i++)
            {
                var child = itemViews[i];

                // Before measuring, grouped items are told whether they open or close their group,
                // and their index within it.
                if (child is IGroupedItem groupedItem && _isGrouped == true)
                {
                    var (groupIndex, itemIndex) = _groupAdapter.GetGroupAndIndex(child.Holder().Position);
                    var groupItemCount = _groupAdapter.GetChildrenCount(groupIndex);

                    groupedItem.IsFirstOfGroup = false;
                    groupedItem.IsLastOfGroup = false;

                    if (itemIndex == 0)
                    {
                        groupedItem.IsFirstOfGroup = true;
                    }

                    if (itemIndex == groupItemCount - 1)
                    {
                        groupedItem.IsLastOfGroup = true;
                    }

                    groupedItem.UpdateByPosition(itemIndex);
                }

                var itemSpanSize = child.Holder().ItemSpanSize;
                // Slot length across the run: one span rounded to whole pixels, times the span
                // size. Example: width 1000 with 3 spans gives round(333.33) = 333, so a 2-span
                // item gets 666.
                var itemSpan = MathF.Round((IsHorizontal ? _height : _width) / _spanCount) * itemSpanSize;
                // The item is measured against its slot across the run and is unbounded along the
                // scroll axis.
                var desiedSize = child.ComputeDesiredSize(IsHorizontal ? float.PositiveInfinity : itemSpan, IsHorizontal ? itemSpan : float.PositiveInfinity);
                var itemWidth = desiedSize.Width;
                var itemHeight = desiedSize.Height;

                var margin = child.LayoutParam().Margin;
                var vAlign = child.LayoutParam().VerticalLayoutAlignment;
                var hAlign = child.LayoutParam().HorizontalLayoutAlignment;

                float left = 0;
                float top = 0;
                float right = 0;
                float bottom = 0;
                float aspectRatio = GetAspectRatio(child, child.Holder().HolderPosition());

                // Offsets from every decoration are summed per side. Together with the margin they
                // form BoundsModifier, which later insets the slot to give the frame and widens
                // the visibility tests.
                foreach (var itemDecoration in RecyclerView.ItemDecorations)
                {
                    if (itemDecoration != null)
                    {
                        var offset = itemDecoration.GetItemOffsets(child, child.Holder().Position, RecyclerView);
                        left += offset.Left;
                        right += offset.Right;
                        top += offset.Top;
                        bottom += offset.Bottom;
                    }
                }

                child.Holder().BoundsModifier = new Thickness(
                    left + margin.Left,
                    top + margin.Top,
                    right + margin.Right,
                    bottom + margin.Bottom
                );

                //      (left, top)
                //          V
                //      --------------------- (0, 0)
                //      |XXXXX       |
                //      |XXXXX       |
                //   H  |XXXXX       |
                //      |XXXXX       |
                //      |            |
                //      ---------------------(rightOuter, bottomOuter)
                //                      W
                if (IsHorizontal)
                {
                    // Horizontal: the item is aligned across the run, that is vertically, inside
                    // its slot. Fill without an explicit height stretches to the slot minus
                    // margins and decoration offsets, while Center and End replace the top
                    // computed so far. Example: slot 120 and height 80 with Center give top =
                    // round(60 - 40) = 20.
                    left += margin.Left;
                    float tempTop = top + margin.Top; // 임시 변수 사용

                    if (float.IsNaN(child.DesiredHeight) && vAlign == LayoutAlignment.Fill)
                    {
                        itemHeight = itemSpan - margin.VerticalThickness - top - bottom;
                    }
                    else if (vAlign == LayoutAlignment.Center)
                    {
                        tempTop = MathF.Round(itemSpan / 2 - itemHeight / 2);
                    }
                    else if (vAlign == LayoutAlignment.End)
                    {
                        tempTop = itemSpan - margin.Bottom - itemHeight - bottom;
                    }

                    top = tempTop; // 최종 값 업데이트

                    // Shifts the item into its own slot; the first item's offset is 0.
                    if (i > 0)
                    {
                        top += offsets[i];
                    }
                    // A ratio overrides the measured length along the scroll axis; for example,
                    // height 120 with ratio 1.5 gives width 180.
                    if (aspectRatio > 0)
                    {
                        itemWidth = itemHeight * aspectRatio;
                    }
                }
                else
                {
                    // Vertical mirror of the branch above: align horizontally in the slot, shift
                    // by the slot offset, then apply the ratio. For example, width 120 with ratio
                    // 1.5 gives height 180.
                    top += margin.Top;
                    float tempLeft = left + margin.Left; // 임시 변수 사용

                    if (float.IsNaN(child.DesiredWidth) && hAlign == LayoutAlignment.Fill)
                    {
                        itemWidth = itemSpan - margin.HorizontalThickness - left - right;
                    }
                    else if (hAlign == LayoutAlignment.Center)
                    {
                        tempLeft = MathF.Round(itemSpan / 2 - itemWidth / 2);
                    }
                    else if (hAlign == LayoutAlignment.End)
                    {
                        tempLeft = itemSpan - margin.Right - itemWidth - right;
                    }

                    left = tempLeft; // 최종 값 업데이트

                    if (i > 0)
                    {
                        left += offsets[i];
                    }
                    if (aspectRatio > 0)
                    {
                        itemHeight = itemWidth * aspectRatio;
                    }
                }
                offsets.Add(offsets.Last() + itemSpan);

                // For now, Frame holds the item's size and its position within the slot. dx and dy
                // keep the largest item extent including BoundsModifier, and the one along the
                // scroll axis becomes the run's thickness.
                child.Holder().Frame = new Rect(left, top, itemWidth, itemHeight);
                dx = MathF.Max(dx, itemWidth + child.Holder().BoundsModifier.HorizontalThickness);
                dy = MathF.Max(dy, itemHeight + child.Holder().BoundsModifier.VerticalThickness);
            }

            // Second pass: now that the run thickness is known, items are aligned along the scroll
            // axis. Example (vertical): thickness 200 and height 150 with Center give Y =
            // round(100 - 75) = 25. Fill without an explicit height stretches to 200 minus the
            // vertical BoundsModifier.
            for (int i = 0; i < count; i++)
            {
                var child = itemViews[i];
                var itemSpanSize = child.Holder().ItemSpanSize;
                var itemSpan = MathF.Round((IsHorizontal ? _height : _width) / _spanCount) * itemSpanSize;
                var rect = child.Holder().Frame;

                var boundsModifier = child.Holder().BoundsModifier;
                var vAlign = child.LayoutParam().VerticalLayoutAlignment;
                var hAlign = child.LayoutParam().HorizontalLayoutAlignment;
                if (IsHorizontal)
                {
                    if (float.IsNaN(child.DesiredWidth) && hAlign == LayoutAlignment.Fill)
                    {
                        rect.Width = dx - boundsModifier.HorizontalThickness;
                    }
                    else if (hAlign == LayoutAlignment.Center)
                    {
                        rect.X = MathF.Round(dx / 2 - rect.Width / 2);
                    }
                    else if (hAlign == LayoutAlignment.End)
                    {
                        rect.X = dx - boundsModifier.Right - rect.Width;
                    }
                }
                else
                {
                    if (float.IsNaN(child.DesiredHeight) && vAlign == LayoutAlignment.Fill)
                    {
                        rect.Height = dy - boundsModifier.VerticalThickness;
                    }
                    else if (vAlign == LayoutAlignment.Center)
                    {
                        rect.Y = MathF.Round(dy / 2 - rect.Height / 2);
                    }
                    else if (vAlign == LayoutAlignment.End)
                    {
                        rect.Y = dy - boundsModifier.Bottom - rect.Height;
                    }
                }

                float arrangeX = 0;
                float arrangeY = 0;
                float arrangeWidth = 0;
                float arrangeHeight = 0;

                // The rect is moved from run-relative to scroller coordinates. Forward runs start
                // at the laid region's far edge, and backward runs end at its near edge; for
                // example, a region top of 500 and a run 200 thick give a backward run top of 300.
                // The arrange values describe the whole slot: run thickness by slot length.
                if (direction > 0)
                {
                    if (IsHorizontal)
                    {
                        // Scroll To Right
                        rect.X += _layoutViewPort.Right;
                        rect.Y += _layoutViewPort.Top;
                        arrangeX = _layoutViewPort.Right;
                        arrangeY = _layoutViewPort.Top + offsets[i];
                        arrangeWidth = dx;
                        arrangeHeight = itemSpan;
                    }
                    else
                    {
                        // Scroll To Top
                        rect.X += _layoutViewPort.Left;
                        rect.Y += _layoutViewPort.Bottom;
                        arrangeX = _layoutViewPort.Left + offsets[i];
                        arrangeY = _layoutViewPort.Bottom;
                        arrangeWidth = itemSpan;
                        arrangeHeight = dy;
                    }
                }
                else
                {
                    if (IsHorizontal)
                    {
                        // Scroll To Left
                        rect.X += _layoutViewPort.Left - dx;
                        rect.Y += _layoutViewPort.Top;
                        arrangeX = _layoutViewPort.Left - dx;
                        arrangeY = _layoutViewPort.Top + offsets[i];
                        arrangeWidth = dx;
                        arrangeHeight = itemSpan;
                    }
                    else
                    {
                        // Scroll To Bottom
                        rect.X += _layoutViewPort.Left;
                        rect.Y += _layoutViewPort.Top - dy;
                        arrangeX = _layoutViewPort.Left + offsets[i];
                        arrangeY = _layoutViewPort.Top - dy;
                        arrangeWidth = itemSpan;
                        arrangeHeight = dy;
                    }
                }

                // Measure -> Arrange
                MeasureUpdate(child, rect.Width, rect.Height);
                child.Arrange(rect);
                child.Holder().Frame = new Rect(arrangeX + boundsModifier.Left, arrangeY + boundsModifier.Top, arrangeWidth - boundsModifier.HorizontalThickness, arrangeHeight - boundsModifier.VerticalThickness);

                if (_isGrouped && _groupAdapter.HasGroupBody)
                {
                    UpdateGroupBodyInfo(child.Holder().Position, child.Holder().Frame);
                }
            }

            // Grows the region by the run, and backward runs also move its start back. Example
            // (vertical): Y 500 and Height 1000 plus a 200 backward run give Y 300 and Height
            // 1200.
            if (IsHorizontal)
            {
                _layoutViewPort.X += direction < 0 ? -dx : 0.0f;
                _layoutViewPort.Width += dx;
            }
            else
            {
                _layoutViewPort.Y += direction < 0 ? -dy : 0.0f;
                _layoutViewPort.Height += dy;
            }

            // The scroller is kept large enough to reach the region's far edges.
            RecyclerView.InnerScroller.Height = _layoutViewPort.Bottom;
            RecyclerView.InnerScroller.Width = _layoutViewPort.Right;
            // The thickness is truncated toward zero when cast to int for Fill's running total.
            return (int)(IsHorizontal ? dx : dy);
        }

        private View Next(int position, int direction)
        {
            // The item view comes from the RecyclerView's holder for position. It is marked
            // attached to this manager, and Layout views are flagged as being on pseudo layout.
            View child = RecyclerView.GetViewHolderForPosition(position).ItemView;
            if (child != null)
            {
                child.SetAttached(this);

                if (child is Layout layout)
                {
                    layout.IsOnPseudoLayout = true;
                }
            }

            return child;
        }

        /// <summary>
        /// Measures with the scroll axis unbounded and bounds the cross axis. A view with a
        /// positive desired cross length is clamped to the given length; any other view (NaN or 0)
        /// takes the length in full. Example (horizontal, height 120): DesiredHeight 150 measuring
        /// 150 gives 120, and no DesiredHeight also gives 120.
        /// </summary>
        private Size MeasureUpdate(View itemView, float width, float height)
        {
            Size desiedSize = itemView.ComputeDesiredSize(IsHorizontal ? float.PositiveInfinity : width,
                                     IsHorizontal ? height : float.PositiveInfinity);
            if (IsHorizontal)
            {
                if (itemView.DesiredHeight > 0)
                {
                    desiedSize.Height = MathF.Min(desiedSize.Height, height);
                }
                else
                {
                    desiedSize.Height = height;
                }
            }
            else
            {
                if (itemView.DesiredWidth > 0)
                {
                    desiedSize.Width = MathF.Min(desiedSize.Width, width);

                }
                else
                {
                    desiedSize.Width = width;
                }
            }

            return desiedSize;
        }

        /// <summary>
        /// Sends every current child back to the RecyclerView after detaching it from this manager.
        /// RecycledPoolSize is raised by the child count for the loop and restored afterwards. The
        /// loop walks a copy of Children, so it is not affected if recycling changes that
        /// collection.
        /// </summary>
        private void RecycleCreatedView()
        {
            var poolSize = RecyclerView.RecycledPoolSize;
            RecyclerView.RecycledPoolSize = RecyclerView.InnerScroller.Count + poolSize;

            foreach (var view in RecyclerView.InnerScroller.Children.ToList())
            {
                view.ClearAttached<GridLayoutManager>();
                RecyclerView.RecycleViewHolder(view.Holder());
            }

            RecyclerView.RecycledPoolSize = poolSize;
        }

        /// <summary>
        /// The range is the adapter's total item count.
        /// </summary>
        private int ComputeScrollRange(int first, int last)
        {
            return RecyclerView.Adapter.ItemCount;
        }

        private int ComputeScrollOffset(int first, int last)
        {
            return first;
        }

        /// <summary>
        /// Example: items 10 to 19 visible out of 100 give range 100, offset 10 and extent 10.
        /// </summary>
        private int ComputeScrollExtent(int first, int last)
        {
            return (last - first) + 1;
        }

        /// <summary>
        /// Examines one group of children starting at index position: consecutive children are
        /// taken while their ItemSpanSize values sum to at most _spanCount. The group is dropped
        /// only if every member lies wholly before the viewport minus prefetch, or every member
        /// lies wholly after it plus prefetch. Returns the index of the next group.
        /// </summary>
        private int RecycleOutOfSightViewItems(int position, HashSet<View> toRemove)
        {
            var viewPort = RecyclerView.LastViewPort;
            // Keep-alive margin: the larger of PrefetchBaseSize and one viewport length. Example
            // (vertical): a viewport from 2000 to 2800 with margin 800 keeps anything reaching
            // into 1200 to 3600.
            var prefetch = MathF.Max(RecyclerView.PrefetchBaseSize, IsHorizontal ? RecyclerView.ViewPort.Width : RecyclerView.ViewPort.Height);

            var count = 0;
            var itemCount = (int)_spanCount;
            var items = new List<View>();
            while (count < _spanCount && itemCount > 0)
            {
                var view = RecyclerView.InnerScroller.Children.ElementAtOrDefault(position + count);
                if (view == null)
                {
                    break;
                }

                var itemSpanSize = view.Holder().ItemSpanSize;
                itemCount -= (int)itemSpanSize;
                if (itemCount < 0)
                {
                    break;
                }

                items.Add(view);
                count++;
            }

            // No group could be formed here, so position + 1 is returned and
            // RecycleOutOfSightView's loop still advances.
            if (count == 0)
            {
                return position + 1;
            }

            // Both flags start true and each member is ANDed in, so one member in range keeps the
            // whole group.
            bool outOfViewPortPrev = true;
            bool outOfViewPortNext = true;

            for (int i = 0; i < count; i++)
            {
                var child = items[i];
                var boundsModifier = child.Holder().BoundsModifier;
                var frame = child.Holder().Frame;

                if (IsHorizontal)
                {
                    outOfViewPortPrev &= frame.Right + boundsModifier.Right < viewPort.Left - prefetch;
                    outOfViewPortNext &= frame.Left - boundsModifier.Left > viewPort.Right + prefetch;
                }
                else
                {
                    outOfViewPortPrev &= frame.Bottom + boundsModifier.Bottom < viewPort.Top - prefetch;
                    outOfViewPortNext &= frame.Top - boundsModifier.Top > viewPort.Bottom + prefetch;
                }
            }

            // A group dropped before the viewport moves the region's start to the group's far
            // edge. A dropped group on either side shrinks the region's length by the largest
            // member length, taken from the holder's ItemWidth or ItemHeight.
            if (outOfViewPortPrev || outOfViewPortNext)
            {
                float scrollingOffset = 0.0f;
                float scrolled = 0.0f;

                if (IsHorizontal)
                {
                    scrollingOffset = _layoutViewPort.X;
                }
                else
                {
                    scrollingOffset = _layoutViewPort.Y;
                }

                for (int i = 0; i < count; i++)
                {
                    var child = items[i];
                    var frame = child.Holder().Frame;
                    var boundsModifier = child.Holder().BoundsModifier;
                    float itemLength = IsHorizontal ? child.Holder().ItemWidth : child.Holder().ItemHeight;

                    if (IsHorizontal)
                    {
                        bool next = frame.Right + boundsModifier.Right < viewPort.Left - prefetch;
                        bool prev = frame.Left - boundsModifier.Left > viewPort.Right + prefetch;

                        if (next && outOfViewPortPrev)
                        {
                            scrollingOffset = MathF.Max(scrollingOffset, frame.Right + boundsModifier.Right);
                            scrolled = MathF.Max(scrolled, itemLength);
                            toRemove.Add(child);
                        }
                        else if (prev && outOfViewPortNext)
                        {
                            scrolled = MathF.Max(scrolled, itemLength);
                            toRemove.Add(child);
                        }
                    }
                    else
                    {
                        bool next = frame.Bottom + boundsModifier.Bottom < viewPort.Top - prefetch;
                        bool prev = frame.Top - boundsModifier.Top > viewPort.Bottom + prefetch;

                        if (next && outOfViewPortPrev)
                        {
                            scrollingOffset = MathF.Max(scrollingOffset, frame.Bottom + boundsModifier.Bottom);
                            scrolled = MathF.Max(scrolled, itemLength);
                            toRemove.Add(child);
                        }
                        else if (prev && outOfViewPortNext)
                        {
                            scrolled = MathF.Max(scrolled, itemLength);
                            toRemove.Add(child);
                        }
                    }
                }

                if (IsHorizontal)
                {
                    _layoutViewPort.X = scrollingOffset;
                    _layoutViewPort.Width -= scrolled;
                }
                else
                {
                    _layoutViewPort.Y = scrollingOffset;
                    _layoutViewPort.Height -= scrolled;
                }
            }

            return position + count;
        }

        /// <summary>
        /// Forgets all cached span indexes; the next layout recomputes or re-records them.
        /// </summary>
        internal void ClearSpanIndexCache()
        {
            _spanIndexCache.Clear();
        }

        /// <summary>
        /// Results are cached per position. Index is always stored as 0, and Size comes from
        /// GetSpanSize, so later span-size changes are not seen until InvalidateCache runs.
        /// </summary>
        private SpanInfo GetSpanInfo(int position)
        {
            if (_spanCache.TryGetValue(position, out var info))
            {
                return info;
            }

            int index = 0;
            int size = (int)GetSpanSize(position);

            info = new SpanInfo { Index = index, Size = size };
            _spanCache[position] = info;
            return info;
        }

        /// <summary>
        /// Detaches and recycles each collected view, logs how many there were, then empties the
        /// list passed in.
        /// </summary>
        private void RecycleInvisibleViews(List<View> toRemove)
        {
            foreach (var child in toRemove)
            {
                child.ClearAttached<GridLayoutManager>();
                RecyclerView.RecycleViewHolder(child.Holder());
            }

            if (toRemove.Count > 0)
            {
                Log.Info($"RecycleInvisibleViews: {toRemove.Count} removed");
            }
            toRemove.Clear();
        }

        /// <summary>
        /// Valid positions run from 0 to ItemCount - 1. An empty adapter has none, so Fill lays
        /// nothing.
        /// </summary>
        private bool IsValidPosition(int position)
        {
            return position >= 0 && position < RecyclerView.Adapter.ItemCount;
        }

        private void InvalidateCache()
        {
            _spanCache.Clear();
        }

        /// <summary>
        /// Places each group body still marked NeedLayout, using the bounds gathered by
        /// UpdateGroupBodyInfo. A side not yet known (NaN) falls back to the current region's edge,
        /// so a group whose first or last item is not laid out stretches to that edge. The flag is
        /// cleared only once all four sides are known, so partly known bodies are placed again
        /// after later fills.
        /// </summary>
        private void UpdateGroupBody()
        {
            if (_isGrouped == false || _groupAdapter.HasGroupBody == false)
            {
                return;
            }

            foreach (View child in RecyclerView.InnerScroller.RecycleBody)
            {
                var groupInfo = child.Holder().GroupInfo();
                if (groupInfo.NeedLayout == true)
                {
                    var left = !float.IsNaN(groupInfo.Left) ? groupInfo.Left : LayoutViewPort.Left;
                    var top = !float.IsNaN(groupInfo.Top) ? groupInfo.Top : LayoutViewPort.Top;
                    var right = !float.IsNaN(groupInfo.Right) ? groupInfo.Right : LayoutViewPort.Right;
                    var bottom = !float.IsNaN(groupInfo.Bottom) ? groupInfo.Bottom : LayoutViewPort.Bottom;
                    
                    // The body is inset by its own margin on each side.
                    var margin = child.LayoutParam().Margin;
                    child.X = left + margin.Left;
                    child.Y = top + margin.Top;
                    child.Width = right - left - margin.HorizontalThickness;
                    child.Height = bottom - top - margin.VerticalThickness;

                    // 아이템 사이즈가 변경되었을 수 있으므로 값이 valid 해지면 recalculate
                    if (!float.IsNaN(groupInfo.Left) && !float.IsNaN(groupInfo.Top) && !float.IsNaN(groupInfo.Right) && !float.IsNaN(groupInfo.Bottom))
                    {
                        groupInfo.NeedLayout = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds group body bounds from item slot frames and skips headers. The first item fixes
        /// the start edge and both cross-axis edges, and the last item fixes the end edge. Items in
        /// between widen the cross-axis extent while the body still needs layout. Example
        /// (vertical): a first item with Top 400 and a last item with Bottom 900 give a body from
        /// 400 to 900.
        /// </summary>
        private void UpdateGroupBodyInfo(int position, Rect frame)
        {
            var (groupIndex, itemIndex) = _groupAdapter.GetGroupAndIndex(position);
            var itemCount = _groupAdapter.GetChildrenCount(groupIndex);
            if (itemIndex >= 0)  // Not Header
            {
                var groupInfo = RecyclerView.GetBodyForGroup(groupIndex).ItemView.Holder().GroupInfo();
                if (groupInfo.NeedLayout == true)
                {
                    // GroupBody layout 이 필요한 경우 group 내부 모든 Child 의 Min/Max값을 계산해야함
                    if (IsHorizontal)
                    {
                        groupInfo.Top = Math.Min(groupInfo.Top, frame.Top);
                        groupInfo.Bottom = Math.Max(groupInfo.Bottom, frame.Bottom);
                    }
                    else
                    {
                        groupInfo.Left = Math.Min(groupInfo.Left, frame.Left);
                        groupInfo.Right = Math.Max(groupInfo.Right, frame.Right);
                    }
                }
                // Reaching either end of the group marks the body for layout again, so
                // UpdateGroupBody repositions it.
                if (itemIndex == 0 || itemIndex == itemCount - 1)
                {
                    // Group 의 시작에서 GroupBody 의 Min 좌표를 계산하고 끝에서 Max 값을 계산함
                    groupInfo.NeedLayout = true;
                    if (itemIndex == 0)
                    {
                        groupInfo.Start = position;
                        if (IsHorizontal)
                        {
                            groupInfo.Left = frame.Left;
                            groupInfo.Top = frame.Top;
                            groupInfo.Bottom = frame.Bottom;
                        }
                        else
                        {
                            groupInfo.Top = frame.Top;
                            groupInfo.Left = frame.Left;
                            groupInfo.Right = frame.Right;
                        }
                    }
                    if (itemIndex == itemCount - 1)
                    {
                        groupInfo.End = position;
                        if (IsHorizontal)
                        {
                            groupInfo.Right = frame.Right;
                        }
                        else
                        {
                            groupInfo.Bottom = frame.Bottom;
                        }
                    }
                }
            }
        }

        #region ItemAnimation

        /// <summary>
        /// Records the current bounds of children and group bodies keyed by BindingContext, once
        /// per snapshot. Repeated calls before RunSnapChangedChildren keep the earliest bounds.
        /// </summary>
        private void SnapChildrenBounds()
        {
            if (_isSnapped == false)
            {
                foreach (var child in RecyclerView.InnerScroller.Children)
                {
                    _snapBounds[child.Holder().BindingContext] = child.Bounds;
                }

                if (_isGrouped && _groupAdapter.HasGroupBody)
                {
                    foreach (var child in RecyclerView.InnerScroller.RecycleBody)
                    {
                        _snapBodyBounds[child.Holder().BindingContext] = child.Bounds;
                    }
                }

                _isSnapped = true;
            }
        }

        /// <summary>
        /// Drops the snapshot so the next SnapChildrenBounds records fresh bounds.
        /// </summary>
        private void ClearSnapShot()
        {
            if (_isSnapped)
            {
                _snapBounds.Clear();
                _snapBodyBounds.Clear();
                _isSnapped = false;
            }
        }

        /// <summary>
        /// For each child or body whose bound object has a snapshot entry and whose bounds changed,
        /// the animator is asked to move it from the old X and Y to the new ones. A size-only
        /// change also triggers this, with equal coordinates. Items without an entry, such as newly
        /// added ones, are skipped, and the snapshot is cleared afterwards.
        /// </summary>
        private void RunSnapChangedChildren()
        {
            if (_isSnapped)
            {
                foreach (var child in RecyclerView.InnerScroller.Children)
                {
                    var holder = child.Holder();
                    var rect = child.Bounds;
                    if (_snapBounds.TryGetValue(holder.BindingContext, out var snapRect))
                    {
                        if (snapRect.X != rect.X || snapRect.Y != rect.Y ||
                            snapRect.Width != rect.Width || snapRect.Height != rect.Height)
                        {
                            ItemAnimator.AnimateChange(holder, holder, snapRect.X, snapRect.Y, rect.X, rect.Y);
                        }
                    }
                }

                if (_isGrouped && _groupAdapter.HasGroupBody)
                {
                    foreach (var child in RecyclerView.InnerScroller.RecycleBody)
                    {
                        var holder = child.Holder();
                        var rect = child.Bounds;

                        if (_snapBodyBounds.TryGetValue(holder.BindingContext, out var snapRect))
                        {
                            if (snapRect.X != rect.X || snapRect.Y != rect.Y ||
                            snapRect.Width != rect.Width || snapRect.Height != rect.Height)
                            {
                                ItemAnimator.AnimateChange(holder, holder, snapRect.X, snapRect.Y, rect.X, rect.Y);
                            }
                        }
                    }
                }

                ClearSnapShot();
            }
        }

        #endregion
    }
}
