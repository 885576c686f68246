using System.Collections.Generic;
using Tizen.UI.Internal;


namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Defines the what and how children of a container are positioned.
    /// </summary>
    public abstract class Layout : ViewGroup, ILayout
    {
        /// <summary>
        /// Maps a constraint size to its measured result; cleared whenever the measurement is
        /// invalidated or a relayout is requested.
        /// </summary>
        private readonly Dictionary<Size, Size> _measureCache = new Dictionary<Size, Size>();
        private Size _lastSize;
        /// <summary>
        /// Greater than zero while a measure is in progress, so child invalidations raised during
        /// it are ignored.
        /// </summary>
        private int _measureEntered;

        /// <summary>
        /// Constructor of <see cref="Layout"/>.
        /// </summary>
        public Layout() : base()
        {
            // Relayout events trigger arrangement, and a direction change re-arranges at once
            // because the stack offsets depend on direction.
            Relayout += OnRelayout;
            LayoutDirectionChanged += (s, e) =>
            {
                UpdateLayout();
            };
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether the layout is managed manually.
        /// </summary>
        public static bool IsManualLayout { get; set; } = false;


        /// <summary>
        /// Gets or sets the padding of the layout.
        /// </summary>
        public Thickness Padding
        {
            get => _padding;
            set
            {
                if (_padding.Equals(value))
                {
                    return;
                }

                _padding = value;
                _measureCache.Clear();
                NeedForceLayout = true;

                if ((EffectiveParent is not ILayout && !IsOnPseudoLayout) ||
                    (Dimension.IsExplicitSet(DesiredWidth) && Dimension.IsExplicitSet(DesiredHeight)))
                {
                    RequestLayout();
                    return;
                }

                SendMeasureInvalidatedIfNeed();
            }
        }

        private Thickness _padding;


        /// <summary>
        /// Gets or sets a boolean value that indicates whether this layout is rendered on the other layout or not.
        /// </summary>
        public bool IsOnPseudoLayout { get; set; } = false;

        /// <summary>
        /// Gets the layout manager that measures and arranges the child controls.
        /// </summary>
        protected virtual ILayoutManager LayoutManager { get; }

        /// <summary>
        /// Gets a boolean value that indicates whether the layout has been measured or not.
        /// </summary>
        protected bool Measured { get; set; } = false;

        /// <summary>
        /// Gets the parent of the layout, but returns ContentView's parent if the parent is ContentView
        /// </summary>
        protected View? EffectiveParent => Parent is ContentView ? Parent.Parent : Parent;

        private bool NeedForceLayout { get; set; } = false;

        private bool LayoutRequested { get; set; } = false;

        LayoutParam ILayout.LayoutParam => this.LayoutParam();

        /// <summary>
        /// Invalidates measurements and layout for this layout and requests layout update.
        /// </summary>
        public void UpdateLayout()
        {
            // A zero-size layout has nothing to place; a later Relayout arranges it once it has
            // size.
            if (Width == 0 || Height == 0)
            {
                return;
            }

            LayoutRequested = false;
            LayoutManager.Measure(Width, Height);

            var size = Bounds;
            // Children are arranged in the layout's own coordinates, so the origin is reset to
            // zero.
            size.X = size.Y = 0;
            UpdateLayout(size);
        }

        /// <summary>
        /// Updates the position and size of child views.
        /// </summary>
        /// <param name="bounds">The new size of the layout.</param>
        public virtual Size UpdateLayout(Rect bounds)
        {
            NeedForceLayout = false;
            return LayoutManager.ArrangeChildren(bounds);
        }

        /// <summary>
        /// Measures the view.
        /// </summary>
        /// <param name="availableWidth">The available width.</param>
        /// <param name="availableHeight">The available height.</param>
        /// <returns>The measured Size.</returns>
        public override Size Measure(float availableWidth, float availableHeight)
        {
            // Set before the cache lookup, so a cached hit still marks the layout as measured.
            Measured = true;

            var constraintSize = new Size(availableWidth, availableHeight);
            if (_measureCache.TryGetValue(constraintSize, out var cachedSize))
            {
                return cachedSize;
            }

            _measureEntered++;

            // An explicit size replaces the available size; otherwise the effective maximum only
            // narrows it.
            if (Dimension.IsExplicitSet(DesiredWidth))
            {
                availableWidth = DesiredWidth;
            }
            else
            {
                float maximumWidth = this.GetEffectiveMaximumWidth();
                if (Dimension.IsExplicitSet(maximumWidth))
                {
                    availableWidth = MathF.Min(maximumWidth, availableWidth);
                }
            }

            if (Dimension.IsExplicitSet(DesiredHeight))
            {
                availableHeight = DesiredHeight;
            }
            else
            {
                float maximumHeight = this.GetEffectiveMaximumHeight();
                if (Dimension.IsExplicitSet(maximumHeight))
                {
                    availableHeight = MathF.Min(maximumHeight, availableHeight);
                }
            }

            // The manager result is stored on the layout parameters before the explicit-size
            // override and rounding are applied, so the stored value can differ from the returned
            // one.
            var measuredSize = this.LayoutParam().MeasuredSize = LayoutManager.Measure(availableWidth, availableHeight);

            if (Dimension.IsExplicitSet(DesiredWidth))
            {
                measuredSize.Width = DesiredWidth;
            }

            if (Dimension.IsExplicitSet(DesiredHeight))
            {
                measuredSize.Height = DesiredHeight;
            }

            measuredSize.Width = (float)MathF.Round(measuredSize.Width);
            measuredSize.Height = (float)MathF.Round(measuredSize.Height);

            // Zero or negative sizes are not cached, so an empty measurement is computed again
            // next time.
            if (measuredSize.Width > 0 && measuredSize.Height > 0)
            {
                _measureCache[constraintSize] = measuredSize;
            }

            _measureEntered--;
            return measuredSize;
        }

        /// <summary>
        /// Called when a child view is added.
        /// </summary>
        /// <param name="view"> The view that is added.</param>
        protected override void OnChildAdded(View view)
        {
            base.OnChildAdded(view);
            view.MeasureInvalidated += OnChildMeasureInvalidated;

            // Adding or removing a child counts as that child's measure changing, so the container
            // re-measures.
            OnChildMeasureInvalidated(view, System.EventArgs.Empty);
        }

        /// <summary>
        /// Called when a child view is removed.
        /// </summary>
        /// <param name="view">The view that is removed.</param>
        protected override void OnChildRemoved(View view)
        {
            base.OnChildRemoved(view);
            view.MeasureInvalidated -= OnChildMeasureInvalidated;

            OnChildMeasureInvalidated(view, System.EventArgs.Empty);
        }

        /// <summary>
        /// Sends MeasureInvalidated to notify the measurement has been changed.
        /// </summary>
        protected void SendMeasureInvalidatedIfNeed()
        {
            if (Measured)
            {
                SendMeasureInvalidated();
            }
        }

        /// <summary>
        /// Called when the measurements of the view has been invalidated.
        /// </summary>
        protected override void OnMeasureInvalidatedOverride()
        {
            Measured = false;
            _measureCache.Clear();

            base.OnMeasureInvalidatedOverride();
        }

        /// <summary>
        /// Called when this item is Disposed.
        /// </summary>
        /// <param name="disposing">Indicates whether dispose is running or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed state (managed objects)
                if (LayoutRequested)
                {
                    // A pending layout request must unhook from the shared processor, or the
                    // processor would keep calling into a disposed layout.
                    ProcessorController.Instance.LayoutIterationOnce -= OnLayoutIterationOnce;
                    LayoutRequested = false;
                }
            }

            base.Dispose(disposing);
        }

        private void OnRelayout(System.Object? sender, System.EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            // Arranges only when a force was requested or the size changed since the last
            // relayout.
            if (NeedForceLayout || this.Size() != _lastSize)
            {
                if (!IsManualLayout && Width != 0 && Height != 0)
                {
                    // A root layout, one with a pending request, or one not yet measured measures
                    // itself here; a layout nested in another layout relies on its parent having
                    // measured it.
                    if ((EffectiveParent is not ILayout && !IsOnPseudoLayout) || LayoutRequested || !Measured)
                    {
                        Measure(Width, Height);
                    }

                    var size = Bounds;
                    size.X = size.Y = 0;
                    UpdateLayout(size);
                    LayoutRequested = false;
                }

                // Recorded even when arrangement was skipped for zero size, so the same size will
                // not retry until forced.
                _lastSize = this.Size();
            }
        }

        /// <summary>
        /// Requests a layout update on the next layout iteration.
        /// </summary>
        protected void RequestLayout()
        {
            // Only the first request subscribes, so several invalidations in one frame cause one
            // layout pass.
            if (!LayoutRequested)
            {
                _measureCache.Clear();
                LayoutRequested = true;
                ProcessorController.Instance.LayoutIterationOnce += OnLayoutIterationOnce;
                ProcessorController.Instance.Awake();
            }
        }

        private void OnLayoutIterationOnce(object? sender, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (!LayoutRequested)
                return;

            // The flag is cleared before the zero-size check, so a request made while the layout
            // has no size is dropped.
            LayoutRequested = false;

            if (Width == 0 || Height == 0)
                return;

            Measure(Width, Height);

            var size = Bounds;
            size.X = size.Y = 0;
            UpdateLayout(size);
        }

        /// <summary>
        /// Called when a child view's has been changed. In this case, updates measurements or layout for ths layout.
        /// </summary>
        /// <param name="child">The child view that is changed.</param>
        protected virtual void OnChildMeasureInvalidatedOverride(View child)
        {
            NeedForceLayout = true;

            // A root layout, or one with a fixed width and height, cannot change its parent's
            // layout, so it re-lays itself out; otherwise the invalidation goes up to the parent.
            if (EffectiveParent is not ILayout && !IsOnPseudoLayout)
            {
                RequestLayout();
                return;
            }

            if (Dimension.IsExplicitSet(DesiredWidth) && Dimension.IsExplicitSet(DesiredHeight))
            {
                RequestLayout();
                return;
            }

            SendMeasureInvalidatedIfNeed();
        }

        private void OnChildMeasureInvalidated(object? sender, System.EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (IsManualLayout)
            {
                return;
            }

            if (_measureEntered > 0)
            {
                return;
            }

            // A nested layout that was never measured waits for its parent's pass instead of
            // spreading invalidations.
            if (!Measured)
            {
                if (EffectiveParent is ILayout || IsOnPseudoLayout)
                {
                    return;
                }
            }

            if (sender is View child)
                OnChildMeasureInvalidatedOverride(child);
        }

        IList<View> ILayout.Children => Children;

        float ILayout.DesiredWidth => DesiredWidth;

        float ILayout.DesiredHeight => DesiredHeight;

        LayoutDirection ILayout.LayoutDirection => LayoutDirection;
    }
}
