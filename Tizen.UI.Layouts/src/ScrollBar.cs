/*
 * Draws thin overlay bars that show which part of a larger scroll area is in view, as a ViewGroup
 * that fills its parent. The owning scrollable passes content and viewport sizes through
 * UpdateBarSize and offsets through UpdateScrollPosition. The size ratio sets each bar's length,
 * and the offset ratio sets its place along the track. A bar exists only while its axis overflows
 * and its visibility is not Never; otherwise it is disposed. Size, position and visibility changes
 * call ShowBar, which fades the bars in and, if either axis is Auto, restarts a shared timer whose
 * tick fades the Auto bars out.
 */
using System;
using System.Linq;

namespace Tizen.UI.Layouts
{
    class ScrollBar : ViewGroup, IScrollBar
    {
        /// <summary>
        /// Child views for each axis. They are null whenever that axis has no overflow or is set to
        /// Never, so every method checks them before use.
        /// </summary>
        View _verticalBar;
        View _horizontalBar;

        /// <summary>
        /// One timer shared by both axes. ShowBar restarts it, so the fade-out counts from the
        /// latest activity.
        /// </summary>
        Timer _fadeTimer;

        /// <summary>
        /// Kept as fields so FadeIn and FadeOut can stop each other's animation before starting
        /// their own.
        /// </summary>
        Animation _fadeInAnimation = new Animation();
        Animation _fadeOutAnimation = new Animation();

        /// <summary>
        /// Last offset pushed in; OnRelayout reapplies it after a size change.
        /// </summary>
        Point _scrollPosition;

        ScrollBarVisibility _verticalVisibility;
        ScrollBarVisibility _horizontalVisibility;

        /// <summary>
        /// Explicit minimum bar length; null means the BarMinSize getter derives one.
        /// </summary>
        float? _barMinSize;

        public float BarWidth { get; set; } = 8;
        public Color BarColor { get; set; } = Color.FromHex("#FFFEFE");
        public float BarMargin { get; set; } = 4;
        public ScrollBar() 
        {
            // Initialize runs before any visibility setter can be called, because ShowBar uses the
            // timer it creates.
            Initialize(); 
            // Relayout drives resizing: OnRelayout recomputes bar lengths and positions when this
            // view's size changes.
            Relayout += OnRelayout;
            LayoutDirectionChanged += OnLayoutDirectionChanged;
        }
        public View Target => this;
        public Point ScrollPosition 
        { 
            get => _scrollPosition; 
            set 
            {
                _scrollPosition = value;
                UpdatePosition(value);
            }
        }
        public ScrollBarVisibility VerticalScrollBarVisibility 
        { 
            get => _verticalVisibility;
            set
            {
                // The old value decides whether a bar must be built. Leaving Never creates the bar
                // and sizes it from the stored areas, while any other change only shows it.
                var oldValue = _verticalVisibility;
                _verticalVisibility = value;

                // Never disposes the bar and skips ShowBar, so no fade starts from this change.
                if(value == ScrollBarVisibility.Never)
                {
                    RemoveVBar();
                    return;
                }
                
                if(oldValue == ScrollBarVisibility.Never) 
                {
                    CreateVBar();
                    UpdateBarSize();
                }
                ShowBar();
            }
        }
        public ScrollBarVisibility HorizontalScrollBarVisibility 
        {
            get => _horizontalVisibility;
            set
            {
                // Same rules as the vertical setter, applied to the horizontal bar.
                var oldValue = _horizontalVisibility;
                _horizontalVisibility = value;

                if (value == ScrollBarVisibility.Never)
                {
                    RemoveHBar();
                    return;
                }
                
                if(oldValue == ScrollBarVisibility.Never) 
                {
                    CreateHBar();
                    UpdateBarSize();
                }
                ShowBar();
            }
        }

        /// <summary>
        /// Content size and visible size from the last UpdateBarSize call; the sizing and
        /// positioning code reads them from here.
        /// </summary>
        Size ScrollArea { get; set; }
        Size ViewPortSize { get; set; }


        public float BarMinSize 
        {
            // Falls back to a twentieth of the larger side, so a 360 by 720 layer gives a minimum
            // of 36.
            get => _barMinSize ?? (MathF.Max(Width, Height)/20f);
            set => _barMinSize = value;
        }

        public void UpdateBarSize(Size scrollArea, Size viewportSize)
        {
            // Both sizes are stored before UpdateBarSize runs, because it and UpdatePosition read
            // them from these properties.
            ScrollArea = scrollArea;
            ViewPortSize = viewportSize;

            UpdateBarSize();
        }

        public void UpdateScrollPosition(Point position)
        {
            ScrollPosition = position;
        }

        /// <summary>
        /// Attaching needs no setup; the bar gets all its data through the two Update methods.
        /// </summary>
        void IScrollBar.OnAttachedToScrollable(IScrollable scrollable)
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

        void Initialize() 
        {
            // Filling the parent makes this layer's Width and Height the track lengths used for
            // bar size and offset.
            this.WidthResizePolicy = ResizePolicy.FillToParent;
            this.HeightResizePolicy = ResizePolicy.FillToParent;
            _fadeTimer = new Timer(1000)
            {
                TickHandler = () =>
                {
                    // A tick after disposal must not animate the bars, so it exits before FadeOut.
                    if(IsDisposed)
                    {
                        return false;
                    }

                    FadeOut();

                    return false;
                }
            };
        }

        void ShowBar() 
        {
            FadeIn();
            // The timer restarts only when an axis is Auto. Always bars keep full opacity because
            // FadeOut leaves non-Auto bars untouched.
            if(VerticalScrollBarVisibility == ScrollBarVisibility.Auto || HorizontalScrollBarVisibility == ScrollBarVisibility.Auto) 
            {
                // Stop then Start resets the countdown, so continued scrolling keeps postponing
                // the fade-out.
                _fadeTimer.Stop();
                _fadeTimer.Start();
            }
        }

        void FadeIn() 
        {
            // Cancels any fade-out in progress; a fade-in that is already running is left alone
            // rather than restarted.
            _fadeOutAnimation.Stop();
            if(_fadeInAnimation.State == AnimationState.Playing)
            {
                return;
            }

            // Clearing drops earlier targets, since a bar may have been disposed or created since
            // the last run.
            _fadeInAnimation.Clear();

            bool play = false;

            // Only bars below full opacity are animated; if none are, play stays false and nothing
            // starts.
            if(_verticalBar != null && _verticalBar.Opacity != 1 )
            {
                _fadeInAnimation.AnimateTo(_verticalBar, AnimatablePropertyValue.CreateOpacityValue(1), 0, 100, null);
                play = true;
            }

            if(_horizontalBar != null &&  _horizontalBar.Opacity != 1)
            {
                _fadeInAnimation.AnimateTo(_horizontalBar, AnimatablePropertyValue.CreateOpacityValue(1), 0, 100, null);
                play = true;
            }

            if(play) 
            {
                _fadeInAnimation.Play();
            }
        }

        void FadeOut() 
        {
            _fadeInAnimation.Stop();
            _fadeOutAnimation.Clear();
            bool play=false;

            // Only Auto bars fade; a bar set to Always keeps its opacity.
            if(VerticalScrollBarVisibility == ScrollBarVisibility.Auto && _verticalBar != null)
            {
                _fadeOutAnimation.AnimateTo(_verticalBar, AnimatablePropertyValue.CreateOpacityValue(0), 0, 255, null);
                play = true;
            }
            
            if(HorizontalScrollBarVisibility == ScrollBarVisibility.Auto && _horizontalBar != null)
            {
                _fadeOutAnimation.AnimateTo(_horizontalBar, AnimatablePropertyValue.CreateOpacityValue(0), 0, 255, null);
                play = true;
            }


            if (play)
            {
                _fadeOutAnimation.Play();
            }
        }

        void UpdateBarSize() 
        {
            // A zero content dimension would divide by zero below, so nothing changes until real
            // sizes arrive.
            if(ScrollArea.Height == 0 || ScrollArea.Width == 0)
            {
                return;
            }
            // Viewport over content, capped at 1. A 400-high viewport over 1600 of content gives
            // 0.25, while content no taller than the viewport gives 1 and removes the bar.
            var ratio = MathF.Min(1, ViewPortSize.Height / ScrollArea.Height);

            if(ratio == 1)
            {
                RemoveVBar();
            }
            else
            {
                // CreateVBar returns early if the bar exists or the axis is Never, so this can run
                // on every call without duplicating the bar.
                CreateVBar();
                UpdateVBarSize(ratio);
            }

            var hRatio = MathF.Min(1, ViewPortSize.Width / ScrollArea.Width);

            if (hRatio == 1)
            {
                RemoveHBar();
            }
            else
            {
                CreateHBar();
                UpdateHBarSize(hRatio);
            }
        }

        void UpdateVBarSize(float ratio) 
        {
            if(_verticalBar == null)
            {
                return;
            }

            // The track is the height minus a margin at each end; the bar is that track scaled by
            // the ratio and rounded, but never below BarMinSize. Height 800, margin 4 and ratio
            // 0.25 give round(792 × 0.25) = 198.
            _verticalBar.Height = MathF.Max(BarMinSize, MathF.Round((Height - BarMargin * 2) * ratio));
        }

        void UpdateHBarSize(float ratio)
        {
            if (_horizontalBar == null)
            {
                return;
            }

            _horizontalBar.Width = MathF.Max(BarMinSize, MathF.Round((Width - BarMargin * 2) * ratio));
        }

        void UpdatePosition(Point position) 
        {
            if (_verticalBar != null)
            {
                // The offset divided by the maximum offset gives the fraction scrolled, capped
                // above at 1. The bar moves along the part of the track its own length leaves
                // free. With content 1600, viewport 400 and Y 600, the ratio is 0.5. On an 800
                // track with a 198 bar, the offset is (792 − 198) × 0.5 = 297, so Y = 301.
                var maxHeight = ScrollArea.Height - ViewPortSize.Height;
                var ratio = MathF.Min(1, position.Y / maxHeight);
                var offset = (Height - BarMargin * 2 - _verticalBar.Height) * ratio;

                _verticalBar.Y = BarMargin + offset;
            }

            if (_horizontalBar != null)
            {
                var maxWidth = ScrollArea.Width - ViewPortSize.Width;
                var ratio = MathF.Min(1, position.X / maxWidth);
                var offset = (Width - BarMargin * 2 - _horizontalBar.Width) * ratio;

                _horizontalBar.X = BarMargin + offset;
            }

            // Every position update counts as activity and fades the bars back in.
            ShowBar();
        }


        /// <summary>
        /// Size seen at the last handled relayout; relayouts that leave the size unchanged are
        /// ignored.
        /// </summary>
        Size _lastSize;
        void OnRelayout(object sender, EventArgs e)
        {
            if (_lastSize != this.Size())
            {
                // Length is recomputed before position, since the offset uses the bar's new
                // length.
                UpdateBarSize();
                UpdatePosition(ScrollPosition);

                _lastSize = this.Size();
            }
        }

        void RemoveVBar() 
        {
            _verticalBar?.Dispose();
            // Nulling the field makes CreateVBar build a fresh view next time and makes the other
            // methods skip this axis.
            _verticalBar = null;
        }

        void CreateVBar() 
        {
            if(VerticalScrollBarVisibility == ScrollBarVisibility.Never)
            {
                return;
            }

            if(_verticalBar != null) 
            {
                return;
            }

            // In LocaleLeft the bar is anchored at the top right and shifted left by its width
            // plus the margin; otherwise it sits one margin in from the top left. Its height is
            // set later by UpdateVBarSize.
            _verticalBar = new View
            {
                BackgroundColor = BarColor,
                Width = BarWidth,
                CornerRadius = BarWidth / 2,
                ParentOrigin = (LayoutDirection == LayoutDirection.LocaleLeft) ? OriginPoint.TopRight : OriginPoint.TopLeft,
                X = (LayoutDirection == LayoutDirection.LocaleLeft) ? (-BarWidth - BarMargin) : BarMargin,
            };

            _verticalBar.SetShadow(new Shadow() { BlurRadius = 10, Color = new Color(0, 0, 0, 0.16f), Extends = new Size(0, 2) });
            Add(_verticalBar);
        }

        void RemoveHBar()
        {
            _horizontalBar?.Dispose();
            _horizontalBar = null;
        }

        void CreateHBar()
        {
            if (HorizontalScrollBarVisibility == ScrollBarVisibility.Never)
            {
                return;
            }

            if (_horizontalBar != null)
            {
                return;
            }

            // Anchored at the bottom left and lifted by its thickness plus the margin; its width
            // comes from UpdateHBarSize.
            _horizontalBar = new View
            {
                BackgroundColor = BarColor,
                Height = BarWidth,
                CornerRadius = BarWidth / 2,
                ParentOrigin = OriginPoint.BottomLeft,
                Y = -BarWidth - BarMargin,
            };

            _horizontalBar.SetShadow(new Shadow() { BlurRadius = 10, Color = new Color(0, 0, 0, 0.16f), Extends = new Size(0, 2) });
            Add(_horizontalBar);
        }

        void OnLayoutDirectionChanged(object sender, EventArgs e)
        {
            // Only the vertical bar depends on layout direction, so only it is re-anchored, using
            // the same formula as CreateVBar.
            if (_verticalBar != null)
            {
                _verticalBar.ParentOrigin = (LayoutDirection == LayoutDirection.LocaleLeft) ? OriginPoint.TopRight : OriginPoint.TopLeft;
                _verticalBar.X = (LayoutDirection == LayoutDirection.LocaleLeft) ? (-BarWidth - BarMargin) : BarMargin;
            }
        }
    }
}
