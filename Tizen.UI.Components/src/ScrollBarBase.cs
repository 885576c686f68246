/*
 * Draws vertical and horizontal scroll indicator bars as child views of itself and keeps their
 * length and offset in step with a scrollable's content. A scrollable feeds it the content and
 * viewport sizes through UpdateBarSize and the scroll offset through UpdateScrollPosition. The
 * sizes set each bar's length as the visible fraction of the content, and the offset moves the bar
 * along its track. A bar is created lazily while the content overflows on that axis, and disposed
 * when the content fits or the axis is Hidden. Each position update fades the bars in and restarts
 * a timer whose tick fades them out again.
 */
using System;
using System.Linq;
using Tizen.UI.Visuals;

namespace Tizen.UI.Components
{
    public class ScrollBarBase : ViewGroup, IScrollBar
    {
        /// <summary>
        /// There are two separate animations so a fade-in can interrupt a running fade-out and the
        /// reverse; each one stops the other before building its own steps.
        /// </summary>
        private Animation _fadeInAnimation = new Animation();
        private Animation _fadeOutAnimation = new Animation();
        private View _verticalBar = null;
        private View _horizontalBar = null;
        /// <summary>
        /// Created in Initialize and disposed in Dispose. ShowBar restarts it, so the fade-out
        /// begins only after the bars have stayed idle for a full interval.
        /// </summary>
        private Timer _fadeTimer;
        private Point _scrollPosition;
        private ScrollBarVisibility _verticalVisibility = ScrollBarVisibility.Visible;
        private ScrollBarVisibility _horizontalVisibility = ScrollBarVisibility.Visible;
        /// <summary>
        /// Null means no explicit minimum, and BarMinSize then derives one from the current size on
        /// each read.
        /// </summary>
        private float? _barMinSize = null;

        /// <summary>
        /// Size seen at the last relayout, so OnRelayout recomputes the bars only when this view
        /// actually changed size.
        /// </summary>
        private Size _lastSize;


        /// <summary>
        /// Specifies the bar's thickness. (The width of the vertical scroll bar or the height of the horizontal scroll bar.)
        /// </summary>
        public float BarThickness { get; set; } = 8;

        /// <summary>
        /// Specifies the bar's Color.
        /// </summary>
        public Color BarColor { get; set; } = new Color(0xfffefe, 1.0f);

        /// <summary>
        /// Specifies the bar's Margin.
        /// </summary>
        public Thickness BarMargin { get; set; } = new Thickness(4);


        /// <summary>
        /// Specifies the bar's corner radius.
        /// </summary>
        public CornerRadius BarCornerRadius { get; set; }


        /// <summary>
        /// Specifies the bar's Shadow.
        /// </summary>
        public Shadow BarShadow { get; set; } = new Shadow()
        {
            BlurRadius = 0f,
            Color = new Color(0, 0, 0, 0),
            Extends = new Size(0, 0)
        };


        /// <summary>
        /// The View instance to attache the ScrollbarBase
        /// </summary>
        public View Target { get => this; }

        /// <summary>
        /// The fade in animation handle of Bar.
        /// </summary>
        protected Animation FadeInAnimation { get => _fadeInAnimation; }

        /// <summary>
        /// The fade out animation handle of Bar.
        /// </summary>
        protected Animation FadeOutAnimation { get => _fadeOutAnimation; }

        /// <summary>
        /// Specifies the scroll position.
        /// </summary>
        public Point ScrollPosition
        {
            get
            {
                return _scrollPosition;
            }
            set
            {
                _scrollPosition = value;
                // Moving the bars also calls ShowBar, so any scroll makes the bars visible and
                // restarts the fade-out countdown.
                UpdatePosition(value);
            }
        }

        /// <summary>
        /// Determines whether the vertical scroll bar is visible.
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return _verticalVisibility;
            }
            set
            {
                var prev = _verticalVisibility;
                _verticalVisibility = value;

                // Hidden disposes the bar at once; it is not faded out.
                if (value == ScrollBarVisibility.Hidden)
                {
                    RemoveVBar();
                }
                else
                {
                    // Only a return from Hidden needs a new bar and fresh sizing; the following
                    // UpdateBarSize may remove the bar again if the content fits. Switching
                    // between non-Hidden values keeps the existing bar.
                    if (prev == ScrollBarVisibility.Hidden)
                    {
                        CreateVBar();
                        UpdateBarSize();
                    }
                    ShowBar();
                }
            }
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return _horizontalVisibility;
            }
            set
            {
                var prev = _horizontalVisibility;
                _horizontalVisibility = value;

                if (value == ScrollBarVisibility.Hidden)
                {
                    RemoveHBar();
                }
                else
                {
                    if (prev == ScrollBarVisibility.Hidden)
                    {
                        CreateHBar();
                        UpdateBarSize();
                    }
                    ShowBar();
                }
            }
        }

        /// <summary>
        /// Scroll area size
        /// </summary>
        private Size ScrollArea { get; set; }

        /// <summary>
        /// View port size
        /// </summary>
        private Size ViewPortSize { get; set; }

        /// <summary>
        /// Get or set bar min size
        /// </summary>
        public float BarMinSize
        {
            get
            {
                // Without an explicit value, the minimum is a twentieth of the larger side, so an
                // 8 by 400 view gives 20.
                return _barMinSize ?? MathF.Max(Width, Height) / 20f;
            }
            set
            {
                _barMinSize = value;
            }
        }

        public ScrollBarBase() : base()
        {
            // Initialize is virtual and runs inside this constructor, so an override runs before
            // the subclass's own constructor body. The base version creates the fade timer that
            // ShowBar and Dispose use.
            Initialize();
            Relayout += OnRelayout;
            LayoutDirectionChanged += OnLayoutDirectionChanged;
        }

        /// <summary>
        /// Update the bar's size
        /// </summary>
        /// <param name="scrollArea">The size of the scrollable area.</param>
        /// <param name="viewportSize">The size of the scrollable viewport.</param>
        public virtual void UpdateBarSize(Size scrollArea, Size viewportSize)
        {
            // Both sizes are kept for later relayouts and position updates, because UpdatePosition
            // divides by their difference on each axis.
            ScrollArea = scrollArea;
            ViewPortSize = viewportSize;
            UpdateBarSize();
        }

        public virtual void UpdateScrollPosition(Point position)
        {
            // The property setter repositions and shows the bars; the virtual hook then runs with
            // the same position.
            ScrollPosition = position;
            OnUpdateScrollPosition(position);
        }

        void IScrollBar.OnAttachedToScrollable(IScrollable scrollable)
        {
            OnAttachedToScrollable(scrollable);
        }

        protected virtual void OnAttachedToScrollable(IScrollable scrollable)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _fadeTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        protected virtual void Initialize()
        {
            //to fix size of bar relayout 
            WidthResizePolicy = ResizePolicy.Fixed;
            HeightResizePolicy = ResizePolicy.Fixed;

            _fadeTimer = new Timer(1000);
            // The tick does nothing on a disposed view and otherwise starts the fade-out; both
            // paths return false.
            _fadeTimer.TickHandler = () =>
            {
                if (IsDisposed)
                {
                    return false;
                }
                FadeOut();
                return false;
            };
        }

        /// <summary>
        /// Try to show bar
        /// </summary>
        protected virtual void ShowBar()
        {
            FadeIn();

            // With neither axis set to Visible the timer is not restarted, so no automatic
            // fade-out is scheduled.
            if (VerticalScrollBarVisibility == ScrollBarVisibility.Visible ||
               HorizontalScrollBarVisibility == ScrollBarVisibility.Visible)
            {
                // Stopping before starting restarts the countdown from zero instead of leaving an
                // earlier one running.
                _fadeTimer.Stop();
                _fadeTimer.Start();
            }
        }

        protected virtual void FadeIn()
        {
            _fadeOutAnimation.Stop();
            // A fade-in already in progress is left to finish rather than rebuilt on every scroll
            // step.
            if (_fadeInAnimation.State == AnimationState.Playing)
                return;

            _fadeInAnimation.Clear();

            bool doPlay = false;
            // Only bars that are not already fully opaque get an animation step; if both are
            // opaque, nothing plays.
            if (_verticalBar != null && _verticalBar.Opacity != 1)
            {
                _fadeInAnimation.AnimateTo(_verticalBar, AnimatablePropertyValue.CreateOpacityValue(1f), 0, 100);
                doPlay = true;
            }
            if (_horizontalBar != null && _horizontalBar.Opacity != 1)
            {
                _fadeInAnimation.AnimateTo(_horizontalBar, AnimatablePropertyValue.CreateOpacityValue(1f), 0, 100);
                doPlay = true;
            }

            if (doPlay)
                _fadeInAnimation.Play();
        }

        /// <summary>
        /// Hide the bar as animation
        /// </summary>
        protected virtual void FadeOut()
        {
            _fadeInAnimation.Stop();
            _fadeOutAnimation.Clear();

            var doPlay = false;
            // Only axes set to Visible fade out; a bar on any other non-Hidden setting stays
            // shown.
            if (VerticalScrollBarVisibility == ScrollBarVisibility.Visible && _verticalBar != null)
            {
                _fadeOutAnimation.AnimateTo(_verticalBar, AnimatablePropertyValue.CreateOpacityValue(0), 0, 255);
                doPlay = true;
            }
            if (HorizontalScrollBarVisibility == ScrollBarVisibility.Visible && _horizontalBar != null)
            {
                _fadeOutAnimation.AnimateTo(_horizontalBar, AnimatablePropertyValue.CreateOpacityValue(0), 0, 255);
                doPlay = true;
            }
            if (doPlay)
                _fadeOutAnimation.Play();
        }

        protected virtual void OnUpdateScrollPosition(Point position)
        {
        }


        #region Update

        /// <summary>
        /// Update the bar's size
        /// </summary>
        private void UpdateBarSize()
        {
            // Without a content size the ratios below would divide by zero, so nothing changes
            // until a nonzero scroll area arrives.
            if (ScrollArea.Height == 0 || ScrollArea.Width == 0)
            {
                return;
            }

            // The ratio is the visible fraction of the content, capped at 1. A viewport of 400
            // over content of 1600 gives 0.25, while a ratio of 1 means the content fits and the
            // bar is removed.
            float verticalRatio = MathF.Min(1, ViewPortSize.Height / ScrollArea.Height);
            if (verticalRatio == 1)
            {
                RemoveVBar();
            }
            else
            {
                // CreateVBar does nothing when the bar exists or the axis is Hidden, so repeated
                // calls only resize.
                CreateVBar();
                UpdateVBarSize(verticalRatio);
            }

            float horizontalRatio = MathF.Min(1, ViewPortSize.Width / ScrollArea.Width);
            if (horizontalRatio == 1)
            {
                RemoveHBar();
            }
            else
            {
                CreateHBar();
                UpdateHBarSize(horizontalRatio);
            }
        }

        private void UpdateVBarSize(float ratio)
        {
            if (_verticalBar == null)
                return;

            // The length is the track (own height minus the vertical margins) scaled by the ratio,
            // rounded and never below BarMinSize. For example, height 400, margins of 4 and ratio
            // 0.25 give round(392 × 0.25) = 98.
            _verticalBar.Height = MathF.Max(BarMinSize, MathF.Round((Height - BarMargin.VerticalThickness) * ratio));
        }

        private void UpdateHBarSize(float ratio)
        {
            if (_horizontalBar == null)
                return;

            _horizontalBar.Width = MathF.Max(BarMinSize, MathF.Round((Width - BarMargin.HorizontalThickness) * ratio));
        }

        /// <summary>
        /// Update the bar's position
        /// </summary>
        /// <param name="position">The normal position of the bar.</param>
        private void UpdatePosition(Point position)
        {
            if (_verticalBar != null)
            {
                // dy is the scroll range, and offsets past it are capped at the end of the track.
                // An offset of 600 in a range of 1200 gives 0.5; with a track of 392 and a bar of
                // 98, Y = 4 + 294 × 0.5 = 151.
                var dy = ScrollArea.Height - ViewPortSize.Height;
                var normalY = MathF.Min(1, position.Y / dy);
                var pos = (Height - BarMargin.VerticalThickness - _verticalBar.Height) * normalY;
                _verticalBar.Y = BarMargin.Top + pos;
            }

            if (_horizontalBar != null)
            {
                // This mirrors the vertical case using widths, the X offset and the left margin.
                var dx = ScrollArea.Width - ViewPortSize.Width;
                var normalX = MathF.Min(1, position.X / dx);
                var pos = (Width - BarMargin.HorizontalThickness - _horizontalBar.Width) * normalX;
                _horizontalBar.X = BarMargin.Left + pos;
            }

            ShowBar();
        }

        #endregion

        private void OnRelayout(object sender, EventArgs e)
        {
            // Bar lengths and positions depend on this view's own size, so they are recomputed
            // only when that size changed since the last relayout.
            if (_lastSize != this.Size())
            {
                UpdateBarSize();
                UpdatePosition(ScrollPosition);
                _lastSize = this.Size();
            }
        }
        private void RemoveVBar()
        {
            _verticalBar?.Dispose();
            _verticalBar = null;
        }

        private void CreateVBar()
        {
            if (VerticalScrollBarVisibility == ScrollBarVisibility.Hidden)
            {
                return;
            }

            if (_verticalBar != null)
            {
                return;
            }

            // Style values are copied when the bar is built, so later changes to BarColor,
            // BarThickness, BarCornerRadius or BarShadow do not reach an existing bar.
            // Left-to-right anchors it top-right, shifted left by its thickness plus the right
            // margin to sit inside the edge; right-to-left anchors it top-left, inset by the right
            // margin. It starts transparent and appears through FadeIn, and its height and Y come
            // later from UpdateVBarSize and UpdatePosition.
            _verticalBar = new View()
            {
                BackgroundColor = BarColor,
                Width = BarThickness,
                CornerRadius = BarCornerRadius,
                ParentOrigin = LayoutDirection == LayoutDirection.LeftToRight ? OriginPoint.TopRight : OriginPoint.TopLeft,
                X = LayoutDirection == LayoutDirection.LeftToRight ? -BarThickness - BarMargin.Right : BarMargin.Right,
                Opacity = 0,
            };
            _verticalBar.SetShadow(BarShadow);
            Add(_verticalBar);
        }

        private void RemoveHBar()
        {
            _horizontalBar?.Dispose();
            _horizontalBar = null;
        }

        private void CreateHBar()
        {
            if (HorizontalScrollBarVisibility == ScrollBarVisibility.Hidden)
            {
                return;
            }

            if (_horizontalBar != null)
            {
                return;
            }

            // It is anchored bottom-left and raised by its thickness plus the bottom margin; its
            // width and X come later from UpdateHBarSize and UpdatePosition.
            _horizontalBar = new View()
            {
                BackgroundColor = BarColor,
                Height = BarThickness,
                CornerRadius = BarCornerRadius,
                ParentOrigin = OriginPoint.BottomLeft,
                Y = -BarThickness - BarMargin.Bottom,
                Opacity = 0,
            };
            _horizontalBar.SetShadow(BarShadow);
            Add(_horizontalBar);
        }

        private void OnLayoutDirectionChanged(object sender, EventArgs e)
        {
            // Only the vertical bar's anchor depends on direction, because the horizontal one is
            // always anchored bottom-left.
            if (_verticalBar != null)
            {
                _verticalBar.ParentOrigin = LayoutDirection == LayoutDirection.LeftToRight ? OriginPoint.TopRight : OriginPoint.TopLeft;
                _verticalBar.X = LayoutDirection == LayoutDirection.LeftToRight ? -BarThickness - BarMargin.Right : BarMargin.Right;
            }
        }
    }
}
