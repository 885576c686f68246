/*
 * Shows a single child view and sizes itself around it. Setting Body swaps the child through
 * Remove and Add, and the OnChildAdded and OnChildRemoved hooks pass each change on to a
 * LayoutHelper. The helper owns the layout manager defined at the end, and both Measure and
 * measure invalidation go through it. Measuring sizes the visible body and resolves the result
 * against the view's desired, minimum and maximum size; arranging hands the body the whole bounds.
 */
using Tizen.UI.Layouts;

namespace Tizen.UI
{
    /// <summary>
    /// A view that holds one view, its Body. It is as large as the body measures, and the body
    /// fills it. Layouts treat a ContentView parent as transparent.
    /// </summary>
    public class ContentView : ViewGroup
    {
        private readonly LayoutHelper _layoutHelper;
        private View _body;

        public ContentView()
        {
            _layoutHelper = new LayoutHelper(this, new ContentViewLayoutManager(this));
        }

        /// <summary>
        /// Gets or sets the view shown; setting it replaces the previous body.
        /// </summary>
        public View Body
        {
            get => _body;
            set
            {
                // Setting the same view again returns here, so the body is not removed and added
                // again.
                if (_body == value)
                {
                    return;
                }

                if (_body != null)
                {
                    // The old body is removed before the field changes; a null value leaves the
                    // view with no child.
                    Remove(_body);
                }
                _body = value;
                if (_body != null)
                {
                    Add(_body);
                }
            }
        }

        public override Size Measure(float availableWidth, float availableHeight)
        {
            return _layoutHelper.Measure(availableWidth, availableHeight);
        }

        protected override void OnChildAdded(View view)
        {
            base.OnChildAdded(view);
            _layoutHelper.OnChildAdded(view);
        }

        protected override void OnChildRemoved(View view)
        {
            base.OnChildRemoved(view);
            _layoutHelper.OnChildRemoved(view);
        }

        protected override void OnMeasureInvalidatedOverride()
        {
            _layoutHelper.OnMeasureInvalidated();
            base.OnMeasureInvalidatedOverride();
        }

        protected override void Dispose(bool disposing)
        {
            // The helper is disposed only on an explicit Dispose that runs while the view is not
            // yet disposed.
            if (disposing && !IsDisposed)
            {
                _layoutHelper.Dispose();
            }
            base.Dispose(disposing);
        }

        private class ContentViewLayoutManager : LayoutManager
        {
            private readonly ContentView _view;

            public ContentViewLayoutManager(ContentView view) : base(null)
            {
                _view = view;
            }

            public override Size Measure(float widthConstraint, float heightConstraint)
            {
                var body = _view.Body;
                // A missing or hidden body counts as 0 by 0 before the constraints are resolved.
                var measured = body != null && body.IsVisible ? body.ComputeDesiredSize(widthConstraint, heightConstraint) : new Size(0, 0);
                var param = _view.LayoutParam();
                return new Size(ResolveConstraints(widthConstraint, _view.DesiredWidth, measured.Width, param.MinimumWidth, param.MaximumWidth),
                    ResolveConstraints(heightConstraint, _view.DesiredHeight, measured.Height, param.MinimumHeight, param.MaximumHeight));
            }

            public override Size ArrangeChildren(Rect bounds)
            {
                // Unlike Measure, this does not check IsVisible, so a hidden body is still
                // arranged.
                if (_view.Body != null)
                {
                    // The body takes the whole view, within its own margin and maximum size.
                    _view.Body.LayoutParam().MeasuredSize = bounds.Size;
                    _view.Body.Arrange(bounds);
                }
                // The view reports the bounds it was given, with or without a body.
                return bounds.Size;
            }
        }
    }
}
