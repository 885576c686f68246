using System.Runtime.CompilerServices;
using Tizen.UI.Internal;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// LayoutHelper is the implementation of the method using callback 
    /// so that it can be used equally as the inheritance structure of the class.
    /// It calls the callback function based on the actions according to the required conditions. 
    /// </summary>
    public class LayoutHelper : IDisposable
    {
        /// <summary>
        /// Gives a ViewGroup the same measure, cache and relayout behavior as Layout without
        /// inheriting from it; the owner must forward child add and remove events and measure
        /// invalidation.
        /// </summary>
        private readonly ViewGroup _owner;
        private readonly ILayoutManager _layoutManager;
        private readonly Dictionary<Size, Size> _measureCache = new Dictionary<Size, Size>();
        private Size _lastSize;
        private bool _needForceLayout = false;
        private bool _layoutRequested = false;
        private int _measureEntered;
        private bool _measured = false;

        /// <summary>
        /// Create an instance of LayoutHelper
        /// </summary>
        /// <param name="viewGroup">This ViewGroup is the container that the child is part of.</param>
        /// <param name="layoutManager">This property allows for a different implementation of the layout algorithm.</param>
        public LayoutHelper(ViewGroup viewGroup, ILayoutManager layoutManager)
        {
            // Relayout and direction-change subscriptions are made here; only Relayout is removed
            // on dispose.
            _owner = viewGroup ?? throw new ArgumentNullException(nameof(viewGroup));
            _layoutManager = layoutManager ?? throw new ArgumentNullException(nameof(layoutManager));

            _owner.Relayout += OnRelayout;
            _owner.LayoutDirectionChanged +=  (s, e) =>
            {
                UpdateLayout();
            };
        }

        /// <summary>
        /// Dispose the instance of LayoutHelper
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets or sets a boolean value that indicates whether the layout has been measured or not.
        /// </summary>
        public bool Measured
        {
            get => _measured;
            set =>  _measured = value;
        }

        /// <summary>
        /// Invalidates measurements and layout for this layout and requests layout update.
        /// </summary>
        public void UpdateLayout()
        {
            if (_owner.Width == 0 || _owner.Height == 0)
            {
                return;
            }

            _layoutRequested = false;
            _layoutManager.Measure(_owner.Width, _owner.Height);

            var size = _owner.Bounds;
            size.X = size.Y = 0;
            UpdateLayout(size);
        }

        /// <summary>
        /// Updates the position and size of child views.
        /// </summary>
        /// <param name="bounds">The new size of the layout.</param>
        public Size UpdateLayout(Rect bounds)
        {
            _needForceLayout = false;
            return _layoutManager.ArrangeChildren(bounds);
        }

        /// <summary>
        /// Measures the view.
        /// </summary>
        /// <param name="availableWidth">The available width.</param>
        /// <param name="availableHeight">The available height.</param>
        /// <returns>The measured Size.</returns>
        public Size Measure(float availableWidth, float availableHeight)
        {
            // Same rules as Layout.Measure: explicit size wins, the maximum narrows the
            // constraint, and only positive rounded results are cached.
            _measured = true;

            var constraintSize = new Size(availableWidth, availableHeight);
            if (_measureCache.TryGetValue(constraintSize, out var cachedSize))
            {
                return cachedSize;
            }

            _measureEntered++;

            if (Dimension.IsExplicitSet(_owner.DesiredWidth))
            {
                availableWidth = _owner.DesiredWidth;
            }
            else
            {
                float maximumWidth = _owner.GetEffectiveMaximumWidth();
                if (Dimension.IsExplicitSet(maximumWidth))
                {
                    availableWidth = MathF.Min(maximumWidth, availableWidth);
                }
            }

            if (Dimension.IsExplicitSet(_owner.DesiredHeight))
            {
                availableHeight = _owner.DesiredHeight;
            }
            else
            {
                float maximumHeight = _owner.GetEffectiveMaximumHeight();
                if (Dimension.IsExplicitSet(maximumHeight))
                {
                    availableHeight = MathF.Min(maximumHeight, availableHeight);
                }
            }

            var measuredSize = _owner.LayoutParam().MeasuredSize = _layoutManager.Measure(availableWidth, availableHeight);

            if (Dimension.IsExplicitSet(_owner.DesiredWidth))
            {
                measuredSize.Width = _owner.DesiredWidth;
            }

            if (Dimension.IsExplicitSet(_owner.DesiredHeight))
            {
                measuredSize.Height = _owner.DesiredHeight;
            }


            measuredSize.Width = (float)MathF.Round(measuredSize.Width);
            measuredSize.Height = (float)MathF.Round(measuredSize.Height);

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
        public void OnChildAdded(View view)
        {
            view.MeasureInvalidated += OnChildMeasureInvalidated;

            OnChildMeasureInvalidated(view, System.EventArgs.Empty);
        }

        /// <summary>
        /// Called when a child view is removed.
        /// </summary>
        /// <param name="view">The view that is removed.</param>
        public void OnChildRemoved(View view)
        {
            view.MeasureInvalidated -= OnChildMeasureInvalidated;

            OnChildMeasureInvalidated(view, System.EventArgs.Empty);
        }

        /// <summary>
        /// Called when the measurements of the view has been invalidated.
        /// </summary>
        public void OnMeasureInvalidated()
        {
            // Clears the cache only; unlike Layout it does not itself raise further invalidation.
            _measured = false;
            _measureCache.Clear();
        }

        /// <summary>
        /// Called when a child view's has been changed. In this case, updates measurements or layout for ths layout.
        /// </summary>
        /// <param name="child">The child view that is changed.</param>
        public void OnChildMeasureInvalidatedOverride(View child)
        {
            _needForceLayout = true;

            // This checks for Layout, not ILayout, so an owner whose parent implements ILayout but
            // is not a Layout still re-lays itself out.
            if (_owner.GetEffectiveParent() is not Layout)
            {
                RequestLayout();
                return;
            }

            if (Dimension.IsExplicitSet(_owner.DesiredWidth) && Dimension.IsExplicitSet(_owner.DesiredHeight))
            {
                RequestLayout();
                return;
            }

            SendMeasureInvalidatedIfNeed();
        }

        /// <summary>
        /// This function serves as the implementation part of Dispose.
        /// Based on 'Dispose' in ViewGroup, this function only conducts the tasks that LayoutHelper needs to do.
        /// </summary>
        /// <param name="disposing">Indicates whether dispose is running or not.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose managed state (managed objects)
                if (_layoutRequested)
                {
                    ProcessorController.Instance.LayoutIterationOnce -= OnLayoutIterationOnce;
                    _layoutRequested = false;
                }

                // The direction-change lambda cannot be unsubscribed because no reference to it is
                // kept.
                _owner.Relayout -= OnRelayout;
            }
        }

        private void OnRelayout(System.Object? sender, System.EventArgs e)
        {
            if (_owner.IsDisposed)
            {
                return;
            }

            var currentSize = _owner.Size();

            if (_needForceLayout || currentSize != _lastSize)
            {
                if (_owner.Width != 0 && _owner.Height != 0)
                {
                    // Measures here when the owner is a root, a request is pending, or it is not
                    // yet measured; otherwise the parent's pass has already measured it.
                    if ((_owner.GetEffectiveParent() is not ILayout && !IsOnPseudoLayout())
                        || _layoutRequested || !Measured)
                    {
                        Measure(_owner.Width, _owner.Height);
                    }

                    var size = _owner.Bounds;
                    size.X = size.Y = 0;
                    UpdateLayout(size);
                    _layoutRequested = false;
                }

                _lastSize = currentSize;
            }
        }

        private void RequestLayout()
        {
            if (!_layoutRequested)
            {
                _measureCache.Clear();
                _layoutRequested = true;
                ProcessorController.Instance.LayoutIterationOnce += OnLayoutIterationOnce;
                ProcessorController.Instance.Awake();
            }
        }

        private void OnLayoutIterationOnce(object? sender, EventArgs e)
        {
            if (_owner.IsDisposed)
            {
                return;
            }

            if (!_layoutRequested)
                return;

            // Cleared before the size check, so a request made while the owner has zero size is
            // dropped.
            _layoutRequested = false;

            if (_owner.Width == 0 || _owner.Height == 0)
                return;

            Measure(_owner.Width, _owner.Height);

            var size = _owner.Bounds;
            size.X = size.Y = 0;
            UpdateLayout(size);
        }

        private void OnChildMeasureInvalidated(object? sender, System.EventArgs e)
        {
            if (_owner.IsDisposed)
            {
                return;
            }

            if (_measureEntered > 0)
            {
                return;
            }

            // An unmeasured owner inside a Layout waits for its parent instead of acting on child
            // changes.
            if (!_measured && _owner.GetEffectiveParent() is Layout && !IsOnPseudoLayout())
            {
                return;
            }

            if (sender is View child)
                OnChildMeasureInvalidatedOverride(child);
        }

        private void SendMeasureInvalidatedIfNeed()
        {
            if (_measured)
            {
                _owner.SendMeasureInvalidated();
            }
        }

        // To get 'IsOnPseudoLayout' property when there is a direct usage of LayoutHelper
        private bool IsOnPseudoLayout()
        {
            return this._owner is Layout layout && layout.IsOnPseudoLayout;
        }
    }
}
