using System;
using System.Linq;
using System.Threading.Tasks;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Defines a scroll layout.
    /// </summary>
    /// <since_tizen> 9 </since_tizen>
    public class ScrollLayout : Layout, IDescendantFocusObserver, IScrollable
    {
        /// <summary>
        /// One shared curve object serves every fling and programmatic scroll animation, since
        /// GetDurationAndAlpha always returns it.
        /// </summary>
        private static AlphaFunction s_curveOut = new AlphaFunction(BuiltinAlphaFunctions.CurveOut);

        private ScrollLayoutManager _layoutManager;
        private Animation _scrollAnimation;
        private ScrollDirection _direction;
        private float _minimumStartY;
        private float _minimumStartX;
        private float _maximumStartY;
        private float _maximumStartX;
        private Point _currentPosition;
        private PanGestureDetector _panGestureDetector = new PanGestureDetector();
        /// <summary>
        /// X starts at -1 as a marker meaning "not yet initialized"; the first
        /// UpdateScrollingProperties replaces it with 0, or with the scroll width under RTL.
        /// </summary>
        private Point _scrollPosition = new Point(-1, 0);

        private Size _viewPortSize;
        private View _content;
        private IScrollBar _scrollbar;

        /// <summary>
        /// The same event args objects are reused for every raise, so handlers must copy values
        /// they want to keep beyond the call.
        /// </summary>
        private ScrollEventArgs _scrollEvent = new ScrollEventArgs();
        private DragEventArgs _dragEvent = new DragEventArgs();

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrollLayout"/> class.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public ScrollLayout()
        {
            // Content is moved by changing its position, so clipping keeps the parts outside the
            // view port from drawing over neighbours.
            ClippingMode = ClippingMode.ClipToBoundsIncludingShadows;

            _panGestureDetector.Attach(this);
            _panGestureDetector.Detected += OnPan;

            _scrollAnimation = new Animation();
            // Stop leaves the content where the animation stopped rather than jumping to the
            // target, so a cancelled fling stays at its last frame.
            _scrollAnimation.EndAction = AnimationEndAction.Stop;
            _scrollAnimation.Finished += OnScrollAnimationFinished;

            IsScrolling = false;

            TouchEvent += OnTouchEvent;
            KeyEvent += OnKeyEvent;
            WheelEvent += OnWheelEvent;
        }

        /// <summary>
        /// The old bar is removed and disposed before the new one is added, so only one bar is ever
        /// a child. The argument must not be null, because it is dereferenced right away.
        /// </summary>
        private void SetScrollBar(IScrollBar scrollbar)
        {
            if (_scrollbar != null)
            {
                Remove(_scrollbar.Target);
                _scrollbar.Dispose();
                _scrollbar = null;
            }
            _scrollbar = scrollbar;
            Add(_scrollbar.Target);
            _scrollbar.OnAttachedToScrollable(this);
        }

        /// <summary>
        /// The bar is created lazily: only when a visibility is set or layout first needs it.
        /// </summary>
        private void EnsureScrollBar()
        {
            if (_scrollbar == null)
            {
                _scrollbar = CreateScrollBar();
                Add(_scrollbar.Target);
                _scrollbar.OnAttachedToScrollable(this);
            }
        }

        /// <summary>
        /// Gets the current scroll position.
        /// </summary>
        /// <value>Position as pixels made X and Y values that offset from <see cref="ViewPort"/> position.</value>
        /// <since_tizen> 9 </since_tizen>
        public Point ScrollPosition
        {
            get
            {
                return _scrollPosition;
            }
        }

        /// <summary>
        /// Gets the current view port.
        /// </summary>
        /// <value>View port X and Y are the same as <see cref="ScrollPosition"/> and those width and height are the width and height of the ScrollLayout excluding padding.</value>
        /// <since_tizen> 9 </since_tizen>
        public Rect ViewPort
        {
            get
            {
                return new Rect(ScrollPosition.X, ScrollPosition.Y, Width - Padding.HorizontalThickness, Height - Padding.VerticalThickness);
            }
        }

        /// <summary>
        /// Gets a value whether scroll is running or not.
        /// </summary>
        /// <value>True while scrolling, false otherwise.</value>
        /// <since_tizen> 9 </since_tizen>
        public bool IsScrolling { get; protected set; }

        /// <summary>
        /// Gets the scrollable size of the ScrollLayout.
        /// </summary>
        /// <value>
        /// Scrollable size is composed of <see cref="global::Tizen.UI.Size.Width"/> and <see cref="global::Tizen.UI.Size.Height"/>.
        /// This value will be updated on every updating layout.
        /// </value>
        /// <since_tizen> 9 </since_tizen>
        public Size ScrollSize { get; set; }

        /// <inheritdoc/>
        /// <since_tizen> 9 </since_tizen>
        protected override ILayoutManager LayoutManager => _layoutManager ?? (_layoutManager = new ScrollLayoutManager(this));

        /// <summary>
        /// Gets or sets the <see cref="ScrollDirection">ScrollDirection</see> of the ScrollLayout.
        /// </summary>
        /// <remarks>Default value is <see cref="ScrollDirection.Vertical"/>.</remarks>
        /// <seealso cref="ScrollDirection.Vertical"/>
        /// <seealso cref="ScrollDirection.Horizontal"/>
        /// <seealso cref="ScrollDirection.Both"/>
        /// <since_tizen> 9 </since_tizen>
        public ScrollDirection ScrollDirection
        {
            get
            {
                return _direction;
            }
            set
            {
                if (_direction == value)
                {
                    return;
                }

                _direction = value;

                RequestLayout();
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="View"/> of the ScrollLayout to display as scroll area.
        /// </summary>
        /// <value>Set view to display on scrollable area.</value>
        /// <since_tizen> 9 </since_tizen>
        public View Content
        {
            get
            {
                return _content;
            }
            set
            {
                if (_content != null)
                {
                    Remove(_content);
                }
                _content = value;
                if (_content != null)
                {
                    Add(_content);
                    _content.LowerToBottom();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="IScrollBar"/> of the ScrollLayout.
        /// </summary>
        /// <value>
        /// The scroll bar attached to the ScrollLayout. Setting a new one replaces and disposes the previous scroll bar.
        /// </value>
        public IScrollBar ScrollBar
        {
            get
            {
                return _scrollbar;
            }
            set
            {
                SetScrollBar(value);
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the vertical scroll bar.
        /// </summary>
        /// <value>
        /// Set vertical scroll bar visibility. When set to <see cref="ScrollBarVisibility.Hide"/> the bar is not visible, <see cref="ScrollBarVisibility.ShowWhenScrolling"/> means the bar is visible only when scrolling,
        /// <see cref="ScrollBarVisibility.Always"/> means the bar is always visible.
        /// </value>
        /// <remarks>
        /// If currently there are no IScrollBar object, <see cref="CreateScrollBar"/> will be called to create a default IScrollBar as the ScrollLayout's vertical scroll bar.
        /// </remarks>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return _scrollbar?.VerticalScrollBarVisibility ?? ScrollBarVisibility.Hide;
            }
            set
            {
                EnsureScrollBar();
                _scrollbar.VerticalScrollBarVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the horizontal scroll bar.
        /// </summary>
        /// <value>
        /// Set horizontal scroll bar visibility. When set to <see cref="ScrollBarVisibility.Hide"/> the bar is not visible, <see cref="ScrollBarVisibility.ShowWhenScrolling"/> means the bar is visible only when scrolling,
        /// <see cref="ScrollBarVisibility.Always"/> means the bar is always visible.
        /// </value>
        /// <remarks>
        /// If currently there are no IScrollBar object, <see cref="CreateScrollBar"/> will be called to create a default IScrollBar as the ScrollLayout's horizontal scroll bar.
        /// </remarks>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return _scrollbar?.HorizontalScrollBarVisibility ?? ScrollBarVisibility.Hide;
            }
            set
            {
                EnsureScrollBar();
                _scrollbar.HorizontalScrollBarVisibility = value;
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Func{Point, TResult}"/> that describes how to translate scroll position when scrolling to target points.
        /// </summary>
        /// <remarks>
        /// If not set the scroll positions will be set as-is.
        /// This handler will be called for each frame while the ScrollLayout is interpolating the scroll position with a <see cref="Animation"/>.
        /// This also will be called on the following APIs are called:
        /// <para>
        ///  - <see cref="ScrollTo(float, bool)"/>
        /// </para>
        /// <para>
        ///  - <see cref="ScrollTo(Point, bool)"/>
        /// </para>
        /// <para>
        ///  - <see cref="ScrollTo(View, bool, ScrollToPosition)"/>
        /// </para>
        /// <para>
        ///  - <see cref="IDescendantFocusObserver.OnDescendantFocused(View)"/> and underlying focus management call.
        /// </para>
        /// <para>
        ///  - <see cref="M:Tizen.UI.Layouts.IScrollable.ScrollTo(System.Single,System.Single,System.Boolean)" />
        /// </para>
        /// <para>
        ///  - <see cref="M:Tizen.UI.Layouts.IScrollable.ScrollBy(System.Single,System.Single,System.Boolean)" />
        /// </para>
        /// </remarks>
        /// <since_tizen> 9 </since_tizen>
        public Func<Point, Point> ScrollingDestinationHandler { get; set; }

        /// <summary>
        /// Only the axes that the direction allows are checked; an unknown direction reports false.
        /// </summary>
        bool IScrollable.IsScrolledToStart
        {
            get
            {
                return ScrollDirection switch
                {
                    ScrollDirection.Vertical => ScrollPosition.Y == 0,
                    ScrollDirection.Horizontal => ScrollPosition.X == 0,
                    ScrollDirection.Both => ScrollPosition.X == 0 && ScrollPosition.Y == 0,
                    _ => false
                };
            }
        }

        /// <summary>
        /// Scrollable length is the content size plus its margin, minus the padded view size,
        /// floored at 0. For example, content 1000 high with margin 0, in a view 400 high with
        /// padding 20 top and bottom, gives 1000 - 360 = 640. Content must not be null here.
        /// </summary>
        bool IScrollable.IsScrolledToEnd
        {
            get
            {
                float scrollableWidth, scrollableHeight;
                {
                    float referenceWidth = 0f;
                    float referenceHeight = 0f;
                    {
                        float width = Content.Width;
                        float height = Content.Height;

                        Thickness margin = Content.LayoutParam().Margin;

                        referenceWidth = width + margin.HorizontalThickness;
                        referenceHeight = height + margin.VerticalThickness;
                    }
                    float minWidth = 0f;
                    float minHeight = 0f;
                    {
                        float width = Width;
                        float height = Height;

                        Thickness padding = Padding;

                        minWidth = width - padding.HorizontalThickness;
                        minHeight = height - padding.VerticalThickness;
                    }

                    scrollableHeight = MathF.Max(0f, referenceHeight - minHeight);
                    scrollableWidth = MathF.Max(0f, referenceWidth - minWidth);
                }

                return ScrollDirection switch
                {
                    ScrollDirection.Vertical => ScrollPosition.Y >= scrollableHeight,
                    ScrollDirection.Horizontal => ScrollPosition.X >= scrollableWidth,
                    ScrollDirection.Both => ScrollPosition.X >= scrollableWidth && ScrollPosition.Y >= scrollableHeight,
                    _ => false
                };
            }
        }

        bool IScrollable.CanScrollHorizontally => _direction == ScrollDirection.Horizontal || _direction == ScrollDirection.Both;

        bool IScrollable.CanScrollVertically => _direction == ScrollDirection.Vertical || _direction == ScrollDirection.Both;

        /// <inheritdoc/>
        public override Size UpdateLayout(Rect bounds)
        {
            // MAUI's ScrollView updates both of layout AND scroll related properties like scrollable size.
            Size result = base.UpdateLayout(bounds);

            // Limits and the scroll bar depend on the sizes just arranged, so this must run after
            // base.UpdateLayout.
            UpdateScrollingProperties();

            return result;
        }

        /// <summary>
        /// Scroll to the child with calculating given <see cref="ScrollToPosition"/>.
        /// </summary>
        /// <param name="child"><see cref="View"/> the ScrollLayout will scroll to. The <see cref="View"/> should be an actually existing child of ScrollLayout.</param>
        /// <param name="animation">True if the scrolling will be interpolated by Animation, false otherwise.</param>
        /// <param name="scrollToPosition">Describes how to adjust target's position to the view port where scrolling will make stop.</param>
        /// <returns>A task that represents finishment of scrolling.</returns>
        /// <exception cref="InvalidOperationException"><see cref="Content"/> is null.</exception>
        /// <since_tizen> 9 </since_tizen>
        public Task ScrollTo(View child, bool animation, ScrollToPosition scrollToPosition)
        {
            if (Content == null)
            {
                throw new InvalidOperationException("Content not exised");
            }

            // The child offset is taken relative to Content on screen, which gives its position in
            // scroll coordinates whatever the current scroll is.
            float x = child.ScreenPosition.X - Content.ScreenPosition.X;
            float y = child.ScreenPosition.Y - Content.ScreenPosition.Y;

            if (scrollToPosition == ScrollToPosition.MakeVisible)
            {
                Rect viewPort = new Rect(ScrollPosition.X, ScrollPosition.Y, Width, Height);
                Rect childRect = new Rect(x, y, child.Width, child.Height);
                // If the child is already fully visible, the layout scrolls to its current
                // position, so the returned task still completes normally.
                if (viewPort.Contains(childRect))
                {
                    return ScrollTo(ScrollPosition, animation);
                }

                // On a single axis, MakeVisible becomes End when the child lies beyond the current
                // position and Start otherwise. For Both, each axis moves only by the amount
                // needed to bring the child's edge inside.
                switch (ScrollDirection)
                {
                    case ScrollDirection.Vertical:
                        scrollToPosition = y > ScrollPosition.Y ? ScrollToPosition.End : ScrollToPosition.Start;
                        break;

                    case ScrollDirection.Horizontal:
                        scrollToPosition = x > ScrollPosition.X ? ScrollToPosition.End : ScrollToPosition.Start;
                        break;

                    case ScrollDirection.Both:
                        Point dest = ScrollPosition;
                        if (viewPort.Right < childRect.Right)
                        {
                            dest.X = ScrollPosition.X + (childRect.Right - viewPort.Right);
                        }
                        else if (viewPort.Left > childRect.Left)
                        {
                            dest.X = ScrollPosition.X - (viewPort.Left - childRect.Left);
                        }

                        if (viewPort.Top > childRect.Top)
                        {
                            dest.Y = ScrollPosition.Y - (viewPort.Top - childRect.Top);
                        }
                        else if (viewPort.Bottom < childRect.Bottom)
                        {
                            dest.Y = ScrollPosition.Y + (childRect.Bottom - viewPort.Bottom);
                        }

                        return ScrollTo(dest, animation);
                }
            }

            switch (scrollToPosition)
            {
                case ScrollToPosition.Center:
                    // Center shifts the child by half the padded view minus half the child. For a
                    // view 400 with no padding and a child 100 at y 1000, the target is 1000 - 200
                    // + 50 = 850.
                    y = y - ((_viewPortSize.Height - Padding.VerticalThickness) / 2.0f) + (child.Height / 2.0f);
                    x = x - ((_viewPortSize.Width - Padding.HorizontalThickness) / 2.0f) + (child.Width / 2.0f);
                    break;

                case ScrollToPosition.End:
                    y = y - (_viewPortSize.Height - Padding.VerticalThickness) + child.Height;
                    x = x - (_viewPortSize.Width - Padding.HorizontalThickness) + child.Width;
                    break;
            }
            return ScrollTo(new Point(x, y), animation);
        }

        /// <summary>
        /// Scroll to the given position.
        /// </summary>
        /// <param name="position">The specified position. The value interpreted as y position when the <see cref="ScrollDirection"/> is <see cref="ScrollDirection.Vertical"/>, x otherwise.</param>
        /// <param name="animation">True if the scrolling will be interpolated by Animation, false otherwise.</param>
        /// <returns>A task that represents finishment of scrolling.</returns>
        /// <since_tizen> 9 </since_tizen>
        public Task ScrollTo(float position, bool animation)
        {
            if (ScrollDirection == ScrollDirection.Horizontal)
            {
                Point dest = ScrollPosition;
                dest.X = position;
                return ScrollTo(dest, animation);
            }
            else
            {
                Point dest = ScrollPosition;
                dest.Y = position;
                return ScrollTo(dest, animation);
            }
        }

        /// <summary>
        /// Scroll to the given position.
        /// </summary>
        /// <param name="position">The position to scroll.</param>
        /// <param name="animation">True if the scrolling will be interpolated by Animation, false otherwise.</param>
        /// <returns>A task that represents finishment of scrolling.</returns>
        /// <since_tizen> 9 </since_tizen>
        public Task ScrollTo(Point position, bool animation)
        {
            // Any running animation is stopped first, which raises ScrollFinished before the new
            // scroll begins.
            CancelScrollAnimation();

            // The non-animated path updates the cached position immediately and raises no scroll
            // start or finish events.
            if (!animation)
            {
                SetScroll(position);
                UpdateScrollPositionByUIPosition();
                return Task.CompletedTask;
            }

            // The target is clamped before it is turned into a delta, so the animation never goes
            // past the content edges.
            Point delta = DeltaFromScrollPosition(AdjustScrollPosition(position));
            return ScrollContent(delta);
        }

        Task IScrollable.ScrollTo(float x, float y, bool animation)
        {
            return ScrollTo(new Point(x, y), animation);
        }

        /// <summary>
        /// Scroll the ScrollLayout by the given velocity and specified animation.
        /// </summary>
        /// <param name="delta"><see cref="Point"/> of the velocity described in pixel per milliseconds. Point magnitude will be ignored based on <see cref="ScrollDirection"/>.</param>
        /// <returns>A task that represents finishment of scrolling.</returns>
        /// <remarks>
        /// <para>Before scroll it will call <see cref="AdjustDelta(Point, Point?)"/> to convert <paramref name="delta"/> to a new valiad destination, and this requires actual layout calculation.
        /// So it's not allowed if the ScrollLayout hasn't performed layout at all.</para>
        /// </remarks>
        /// <seealso cref="ScrollingDestinationHandler"/>
        protected Task ScrollContent(Point delta)
        {
            // The delta is clamped to the start limits, passed through the destination handler,
            // and converted back to a delta. The handler's result is not clamped again.
            delta = AdjustDelta(delta);

            _scrollAnimation.Clear();
            delta = DeltaFromScrollPosition(ScrollingDestinationOverride(ScrollPositionFromDelta(delta)));
            var (timeMs, curve) = GetDurationAndAlpha(delta);

            // The target is rounded to whole pixels so that the positions read back by the
            // rounding code match it exactly.
            _scrollAnimation.AnimateTo(Content,
                AnimatablePropertyValue.CreatePositionValue(
                    MathF.Round(_currentPosition.X + delta.X),
                    MathF.Round(_currentPosition.Y + delta.Y)
                ),
                0,
                timeMs,
                curve
            );

            Task ret = _scrollAnimation.PlayAsync();

            // Started is raised after PlayAsync. SendScrollStarted reads Content.X, which has not
            // moved yet, so it reports the starting position.
            SendScrollStarted();

            return ret;
        }

        /// <summary>
        /// Convert <paramref name="velocity"/> to scrollable displacement.
        /// </summary>
        /// <param name="velocity">A velocity specified in <see cref="GestureDetectedEventArgs.Velocity"/>.</param>
        /// <returns>Point describing new scrollable displacement.</returns>
        /// <remarks>
        /// This convertion based on U = original_velocity/1000 [pixel per millisecond].
        /// See https://stackoverflow.com/a/56023942/11090281 for detailed derivation.
        /// But if it's not sufficient for ScrollLayout's purpose the desired curve or strategy needs to implmented like MAUI's ScrollView.
        /// </remarks>
        protected virtual Point VelocityToMovement(Point velocity)
        {
            // The velocity is scaled by 1000, then the distance is v²/900 with the sign kept. For
            // example, 0.3 px/ms becomes 300, and 300²/900 gives 100 px. A velocity of exactly 0
            // gives 0, so the sign does not matter there.
            velocity.X *= 1000;
            velocity.Y *= 1000;
            const float constantAcceleration = 900; //  2 * 900 = 1800;
            float xDirection = (velocity.X > 0 ? 1 : -1), yDirection = (velocity.Y > 0 ? 1 : -1);
            float calcX = (velocity.X * velocity.X) / constantAcceleration * xDirection;
            float calcY = (velocity.Y * velocity.Y) / constantAcceleration * yDirection;

            return new Point(calcX, calcY);
        }

        /// <summary>
        /// Calculate the animation duration.
        /// </summary>
        /// <param name="movement">The displacement the scroll animation will perform.</param>
        /// <returns>The animation duration in milliseconds and the alpha function to use.</returns>
        protected virtual (int timeMilliseconds, AlphaFunction alpha) GetDurationAndAlpha(Point movement)
        {
            // The duration is the larger axis distance divided by 1.5, capped at 2000 ms. For
            // example, a 600 px move gives 400 ms, and 3000 px or more gives 2000 ms.
            return (timeMilliseconds: (int)MathF.Min(MathF.Max(MathF.Abs(movement.X), MathF.Abs(movement.Y)) / 1.5f, 2000), alpha: s_curveOut);
        }

        /// <summary>
        /// Creates <see cref="IScrollBar"/>. This method will be called whenever the ScrollLayout needs a scroll bar while there is no IScrollBar.
        /// </summary>
        /// <returns>The newly created IScrollBar.</returns>
        protected virtual IScrollBar CreateScrollBar()
        {
            return new ScrollBar();
        }

        protected override void OnChildAdded(View view)
        {
            base.OnChildAdded(view);

            // The render notification is attached only to the current Content. It drives
            // OnScrolling on each frame while the content moves.
            if (view == Content)
            {
                Content.AddRenderNotification(RenderNotificationKey.Position, OnScrolling);
            }
        }

        protected override void OnChildRemoved(View view)
        {
            base.OnChildRemoved(view);
            if (view == Content)
            {
                Content.RemoveRenderNotification(RenderNotificationKey.Position, OnScrolling);
            }
        }

        protected override void OnChildMeasureInvalidatedOverride(View child)
        {
            // Measure changes in the scroll bar itself do not trigger a relayout of the
            // ScrollLayout.
            if (_scrollbar?.Target == child)
            {
                return;
            }

            base.OnChildMeasureInvalidatedOverride(child);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _panGestureDetector.Dispose();
                _panGestureDetector = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// An overridable method to handling 'on wheel event'.
        /// </summary>
        /// <param name="wheel">Wheel mouse event args.</param>
        /// <seealso cref="ScrollDirection.Both"/>
        protected virtual bool OnWheel(WheelEvent wheel)
        {
            CancelScrollAnimation();

            Point dest = Point.Zero;
            // In Both mode, the wheel's own direction picks the axis. Each wheel step moves half
            // of the view size in the direction of the delta's sign.
            if (ScrollDirection == ScrollDirection.Vertical || (ScrollDirection == ScrollDirection.Both && wheel.Direction == WheelDirection.Vertical))
            {
                {
                    Point position = ScrollPosition;
                    position.Y += wheel.Delta * _viewPortSize.Height / 2;
                    dest = position;
                }
            }
            else if (ScrollDirection == ScrollDirection.Horizontal || (ScrollDirection == ScrollDirection.Both && wheel.Direction == WheelDirection.Horizontal))
            {
                {
                    Point position = ScrollPosition;
                    position.X += wheel.Delta * _viewPortSize.Width / 2;
                    dest = position;
                }
            }

            dest = AdjustScrollPosition(dest);
            Point movement = DeltaFromScrollPosition(dest);
            // False is returned when clamping leaves no movement, so the wheel event can propagate
            // to parents.
            if (movement == Point.Zero)
            {
                return false;
            }

            ScrollTo(dest, true);
            return true;
        }

        protected virtual Point ScrollingDestinationOverride(Point dest)
        {
            return ScrollingDestinationHandler?.Invoke(dest) ?? dest;
        }

        private void UpdateScrollingProperties()
        {
            if (Content == null)
            {
                return;
            }

            // The maximum start is the Content position when scrolled to the origin, and the
            // minimum start is that position minus the overflow. For example, padding 10, margin
            // 0, height 400 and ScrollSize 1000 give a maximum of 10 and a minimum of -590.
            _maximumStartX = Padding.Left + Content.LayoutParam().Margin.Left;
            _maximumStartY = Padding.Top + Content.LayoutParam().Margin.Top;

            _viewPortSize = new Size(Width, Height);
            ScrollSize = new Size(
                Content.Width + Content.LayoutParam().Margin.HorizontalThickness + Padding.HorizontalThickness,
                Content.Height + Content.LayoutParam().Margin.VerticalThickness + Padding.VerticalThickness);

            _minimumStartY = -MathF.Max(0, ScrollSize.Height - Height);
            _minimumStartX = -MathF.Max(0, ScrollSize.Width - Width);

            _minimumStartY += _maximumStartY;
            _minimumStartX += _maximumStartX;

            EnsureScrollBar();
            _scrollbar.UpdateBarSize(ScrollSize, _viewPortSize);

            // The RTL start is the full scroll width, which AdjustScrollPosition clamps down to
            // the real maximum. If the content is narrower than the view, X stays -1 and is
            // clamped to 0 by SetScroll.
            if (_scrollPosition.X == -1)
            {
                if (LayoutDirection == LayoutDirection.RTL)
                {
                    // for RTL scrollPosition x value is same with horizontal scroll length.
                    _scrollPosition.X = ScrollSize.Width < Width ? -1 : ScrollSize.Width;
                }
                else
                {
                    _scrollPosition.X = 0;
                }
            }
            SetScroll(_scrollPosition);
        }

        private void CancelScrollAnimation()
        {
            if (_scrollAnimation.State == AnimationState.Playing)
            {
                _scrollAnimation.Stop();
                SendScrollFinished();
            }
        }

        /// <summary>
        /// Scroll position and Content position are opposite in sign: scrolling by +p places the
        /// content at maximumStart - p.
        /// </summary>
        private void SetScroll(Point position)
        {
            position = AdjustScrollPosition(position);

            Content.X = _maximumStartX - position.X;
            Content.Y = _maximumStartY - position.Y;
        }

        private Point AdjustScrollPosition(Point position)
        {
            // The range is 0 to the overflow of content plus margin over the padded view, and an
            // empty or smaller content gives 0. Content must not be null.
            float height = MathF.Max(0, Content.Height + Content.LayoutParam().Margin.VerticalThickness - (Height - Padding.VerticalThickness));
            float width = MathF.Max(0, Content.Width + Content.LayoutParam().Margin.HorizontalThickness - (Width - Padding.HorizontalThickness));

            position.X = NumericExtensions.Clamp(position.X, 0, width);
            position.Y = NumericExtensions.Clamp(position.Y, 0, height);

            return position;
        }

        private Point DeltaFromScrollPosition(Point scrollPosition)
        {
            // The delta is the current position minus the target, so its sign matches how the
            // Content position moves, not the scroll position.
            return new Point(ScrollPosition.X - scrollPosition.X, ScrollPosition.Y - scrollPosition.Y);
        }

        private Point ScrollPositionFromDelta(Point delta)
        {
            return new Point(ScrollPosition.X - delta.X, ScrollPosition.Y - delta.Y);
        }

        private void SendScrollFinished()
        {
            if (IsScrolling)
            {
                IsScrolling = false;
                // CurrentPosition is read because the animated value may not have been committed
                // to X or Y yet when it is stopped mid-flight.
                _currentPosition = new Point(MathF.Round(Content.CurrentPosition.X), MathF.Round(Content.CurrentPosition.Y));
                _scrollPosition = ContentPositionToScrollPosition(_currentPosition);
                _scrollEvent.Displacement = _scrollPosition - _scrollEvent.ScrollPosition;
                _scrollEvent.ScrollPosition = _scrollPosition;

                ScrollFinished?.Invoke(this, _scrollEvent);
            }
        }

        private void SendScrollStarted()
        {
            if (!IsScrolling)
            {
                IsScrolling = true;
                _currentPosition = new Point(MathF.Round(Content.X), MathF.Round(Content.Y));
                _scrollPosition = ContentPositionToScrollPosition(_currentPosition);
                _scrollEvent.ScrollPosition = _scrollPosition;
                _scrollEvent.Displacement = Point.Zero;

                ScrollStarted?.Invoke(this, _scrollEvent);
            }
        }

        private void SendScrolling()
        {
            // Only a started scroll (an animation or a drag) reports its frames; a position set
            // without animation between scrolls reports none.
            if (!IsScrolling)
            {
                return;
            }

            _scrollEvent.Displacement = _scrollPosition - _scrollEvent.ScrollPosition;
            _scrollEvent.ScrollPosition = _scrollPosition;
            Scrolling?.Invoke(this, _scrollEvent);
        }

        /// <summary>
        /// Occurs when the ScrollLayout starts scrolling.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public event EventHandler<ScrollEventArgs> ScrollStarted;

        /// <summary>
        /// Occurs when when the ScrollLayout scrolling has been finished.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public event EventHandler<ScrollEventArgs> ScrollFinished;

        /// <summary>
        /// Occurs when when the ScrollLayout is being scrolled.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public event EventHandler<ScrollEventArgs> Scrolling;


        /// <summary>
        /// Occurs when dragging the ScrollLayout.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public event EventHandler<DragEventArgs> DragStarted;

        /// <summary>
        /// Occurs when after dragging the ScrollLayout.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public event EventHandler<DragEventArgs> Dragging;

        /// <summary>
        /// Occurs when dragging the ScrollLayout has been finished.
        /// </summary>
        /// <since_tizen> 9 </since_tizen>
        public event EventHandler<DragEventArgs> DragFinished;

        private void OnScrollAnimationFinished(object sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            SendScrollFinished();
        }

        private void OnScrolling()
        {
            if (IsDisposed)
            {
                return;
            }

            // While animating, only CurrentPosition reflects the frame that is on screen;
            // otherwise the set position is current.
            if (_scrollAnimation.State == AnimationState.Playing)
            {
                _currentPosition = new Point(MathF.Round(Content.CurrentPosition.X), MathF.Round(Content.CurrentPosition.Y));
            }
            else
            {
                _currentPosition = new Point(MathF.Round(Content.X), MathF.Round(Content.Y));
            }

            _scrollPosition = ContentPositionToScrollPosition(_currentPosition);

            SendScrolling();

            _scrollbar?.UpdateScrollPosition(_scrollPosition);
        }

        private Point ContentPositionToScrollPosition(Point content)
        {
            var diff = new Point(content.X - Padding.Left, content.Y - Padding.Top);

            float marginLeft, marginTop;
            {
                View contentView = Content;
                marginLeft = contentView == null ? 0 : contentView.LayoutParam().Margin.Left;
                marginTop = contentView == null ? 0 : contentView.LayoutParam().Margin.Top;
            }
            return new Point(-(diff.X - marginLeft), -(diff.Y - marginTop));
        }

        private void OnPan(object sender, PanGestureDetectedEventArgs e)
        {
            // A new pan stops any fling in progress so the finger takes over.
            CancelScrollAnimation();
            GestureState state = e.Gesture.State;

            if (state == GestureState.Start || state == GestureState.Continue)
            {
                Point displacement = e.Gesture.ScreenDisplacement;
                // The displacement is clamped against the live Content position. At the limits it
                // becomes zero, and the gesture is left unhandled so an outer scroller can take
                // it.
                Point adjusted = AdjustDelta(displacement, new Point(Content.X, Content.Y));

                if (adjusted == Point.Zero)
                {
                    e.Handled = false;
                    return;
                }

                _dragEvent.TouchPosition = e.Gesture.ScreenPosition;

                if (state == GestureState.Start)
                {
                    // While dragging, touches are intercepted so children do not react. The
                    // handler is removed on Finished or Cancelled.
                    InterceptTouchEvent += OnInterruptTouchingChildTouched;
                    _dragEvent.Displacement = Point.Zero;
                    DragStarted?.Invoke(this, _dragEvent);
                }

                SendScrollStarted();
                Content.X += adjusted.X;
                Content.Y += adjusted.Y;

                UpdateScrollPositionByUIPosition();

                _dragEvent.Displacement = adjusted;
                Dragging?.Invoke(this, _dragEvent);
            }

            if (state == GestureState.Finished || state == GestureState.Cancelled)
            {
                InterceptTouchEvent -= OnInterruptTouchingChildTouched;
                UpdateScrollPositionByUIPosition();

                Point velocity = e.Gesture.ScreenVelocity;
                // The release velocity becomes a fling distance, clamped to the limits. A zero
                // result ends the scroll without starting an animation.
                Point adjusted = AdjustDelta(VelocityToMovement(velocity));

                _dragEvent.TouchPosition = e.Gesture.ScreenPosition;
                _dragEvent.Displacement = adjusted;
                if (adjusted == Point.Zero)
                {
                    // When the velocity is zero, finish animation.
                    SendScrollFinished();
                    DragFinished?.Invoke(this, _dragEvent);
                    return;
                }

                ScrollContent(adjusted);
                DragFinished?.Invoke(this, _dragEvent);
            }
        }

        private void OnInterruptTouchingChildTouched(object source, TouchEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            e.Handled = true;
        }

        private void OnTouchEvent(object sender, TouchEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (IsScrolling)
            {
                // A touch down or motion during a fling stops it. A tap with no scroll in progress
                // then reports a zero-length drag start and finish pair.
                if (e.Touch[0].State == TouchState.Down || e.Touch[0].State == TouchState.Motion)
                {
                    CancelScrollAnimation();
                }
            }

            if (!IsScrolling)
            {
                if (e.Touch[0].State == TouchState.Cancel || e.Touch[0].State == TouchState.Up)
                {
                    _dragEvent.TouchPosition = e.Touch[0].ScreenPosition;
                    _dragEvent.Displacement = Point.Zero;
                    DragStarted?.Invoke(this, _dragEvent);
                    DragFinished?.Invoke(this, _dragEvent);
                }
            }
        }

        private void OnKeyEvent(object sender, KeyEventArgs e)
        {
            if (IsDisposed || Content == null || e.KeyEvent.State != KeyState.Down)
            {
                e.Handled = false;
                return;
            }

            FocusDirection direction;

            if (e.KeyEvent.KeyPressedName == "Up")
            {
                direction = FocusDirection.Up;
            }
            else if (e.KeyEvent.KeyPressedName == "Down")
            {
                direction = FocusDirection.Down;
            }
            else if (e.KeyEvent.KeyPressedName == "Left")
            {
                direction = FocusDirection.Left;
            }
            else if (e.KeyEvent.KeyPressedName == "Right")
            {
                direction = FocusDirection.Right;
            }
            else
            {
                e.Handled = false;
                return;
            }

            CancelScrollAnimation();

            // Arrow keys first try to move focus inside Content. Only when no focusable view lies
            // in that direction does the content scroll by half a view.
            var foucusedView = FocusManager.Instance.GetNearestFocusableViewOverride(Content, FocusManager.Instance.GetFocused(), direction);
            if (foucusedView != null)
            {
                FocusManager.Instance.SetFocus(foucusedView);

                e.Handled = true;
                return;
            }

            var newPosition = Point.Zero;

            if (direction == FocusDirection.Up)
            {
                Point position = ScrollPosition;
                position.Y -= _viewPortSize.Height / 2;
                newPosition = position;
            }
            else if (direction == FocusDirection.Down)
            {
                Point position = ScrollPosition;
                position.Y += _viewPortSize.Height / 2;
                newPosition = position;
            }
            else if (direction == FocusDirection.Left)
            {
                Point position = ScrollPosition;
                position.X -= _viewPortSize.Width / 2;
                newPosition = position;
            }
            else if (direction == FocusDirection.Right)
            {
                Point position = ScrollPosition;
                position.X += _viewPortSize.Width / 2;
                newPosition = position;
            }

            newPosition = AdjustScrollPosition(newPosition);

            Point movement = DeltaFromScrollPosition(newPosition);
            // When the position cannot move, the key is left unhandled so focus navigation can
            // leave the layout.
            if (movement == Point.Zero)
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
            ScrollTo(newPosition, true);
        }

        private void OnWheelEvent(object sender, WheelEventArgs e)
        {
            e.Handled = OnWheel(e.Wheel);
        }

        /// <summary>
        /// A movement is restricted to the allowed axes and clamped so the Content position stays
        /// between the minimum and maximum start. The return value is the movement actually
        /// possible. If no position is given, the cached _currentPosition is used.
        /// </summary>
        private Point AdjustDelta(Point movement, Point? currentPosition = null)
        {
            if (ScrollDirection == ScrollDirection.Vertical)
            {
                movement.X = 0;
            }
            else if (ScrollDirection == ScrollDirection.Horizontal)
            {
                movement.Y = 0;
            }

            float x = currentPosition?.X ?? _currentPosition.X;
            float y = currentPosition?.Y ?? _currentPosition.Y;

            float targetY = y + movement.Y;
            targetY = MathF.Max(targetY, _minimumStartY);
            targetY = MathF.Min(targetY, _maximumStartY);

            float targetX = x + movement.X;
            // Min and max run in this order, so if the minimum exceeds the maximum, the maximum
            // wins.
            targetX = MathF.Min(MathF.Max(targetX, _minimumStartX), _maximumStartX);

            return new Point(targetX - x, targetY - y);
        }

        private void UpdateScrollPositionByUIPosition()
        {
            _currentPosition = new Point(MathF.Round(Content.X), MathF.Round(Content.Y));
            _scrollPosition = ContentPositionToScrollPosition(_currentPosition);
        }

        void IDescendantFocusObserver.OnDescendantFocused(View descendant)
        {
            ScrollTo(descendant, true, ScrollToPosition.MakeVisible);
        }

        /// <inheritdoc/>
        Task IScrollable.ScrollBy(float x, float y, bool animated)
        {
            // ScrollBy is relative to the cached ScrollPosition, which can lag a running animation
            // until it is cancelled inside ScrollTo.
            return ScrollTo(ScrollPosition + new Point(x, y), animated);
        }
    }
}
