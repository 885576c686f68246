/*
 * Hosts a single content view at the bottom of the window and lets the user drag it sideways,
 * snapping it to the left, center or right on release. Touches are first offered to a pan detector
 * in the intercept pass; once the detector claims a gesture, the rest of that touch sequence is
 * forwarded to it from the touch handler until the finger lifts. OnPan moves the content while
 * dragging, picks a snap slot from its center, then re-lays it out there and animates the move and
 * corner shape, and also sets the window input region to the content's final bounds.
 */
using Tizen.UI;
using Tizen.UI.Layouts;
using System.Runtime.CompilerServices;

namespace TaskBar
{
    internal class BottomPanel : AbsoluteLayout
    {
        private View _content;
        private PanGestureDetector _panGestureDetector = new PanGestureDetector();
        private bool _isIntercepted;
        private bool _isGrabed;
        private Animation _animation = new Animation();
        /// <summary>
        /// Proportional horizontal position of the content, kept in step with the content's layout
        /// bounds: 0 is left, 0.5 center, 1 right. It starts at 1 to match the right-edge bounds
        /// the Content setter assigns.
        /// </summary>
        private float _align = 1.0f;

        public BottomPanel()
        {
            TouchEvent += OnTouchEvent;
            InterceptTouchEvent += OnInterceptTouchEvent;
            _panGestureDetector.Detected += OnPan;
            _panGestureDetector.Direction = PanGestureDirection.Right;
        }

        private void OnPan(object sender, PanGestureDetectedEventArgs e)
        {
            if (Content == null) return;

            if (e.Gesture.State == GestureState.Started)
            {
                // A drag only grabs the content if it starts horizontally inside it; otherwise
                // later updates fall through to the release branch.
                if (Content.Bounds.Left < e.Gesture.Position.X && e.Gesture.Position.X < Content.Bounds.Right)
                {
                    _isGrabed = true;
                    _animation.Clear();
                    _animation.AnimateTo(Content, AnimatablePropertyValue.CreateCornerRadiusValue(new CornerRadius(topLeft: 20.Dp(), topRight: 20.Dp(), 0, 0)), 0, 100);
                    _animation.Play();
                }
            }
            else if (_isGrabed && e.Gesture.State == GestureState.Continuing)
            {
                Content.X += e.Gesture.ScreenDisplacement.X;
                Content.X = MathF.Max(Content.X, 0);
                // Clamp so the content never leaves the panel on either side.
                Content.X = MathF.Min(Content.X, Width - Content.Width);
                var rect = Content.Bounds;
                var center = rect.Center.X;

                // The panel is split into thirds and the third holding the content's center picks
                // the slot. With Width 960: center 100 gives 100/320 = 0 and align 0; center 500
                // gives 1 and 0.5; center 900 gives 2 and 1.0.
                _align = (int)(center / (Width / 3)) * 0.5f;
            }
            else
            {
                _isGrabed = false;

                // Any other state ends the drag. The content is laid out at its snap slot to learn
                // its target X, then put back at originX so the animation can run from where the
                // finger left it.
                float originX = Content.X;

                Content.LayoutBounds(_align, 0.5f);
                UpdateLayout();
                var inputRegion = Content.ScreenScaledBounds();
                // The input region follows the content's final place, not the animated one.
                Window.Default.SetInputRegion(inputRegion);

                float destX = Content.X;

                _animation.Clear();

                // The corner touching a screen edge is squared off; a centered panel keeps both
                // top corners rounded.
                var destCornerRadius = _align switch
                {
                    < 0.5f => new CornerRadius(topLeft: 0, topRight: 20.Dp()),
                    > 0.5f => new CornerRadius(topLeft: 20.Dp(), topRight: 0),
                    _ => new CornerRadius(topLeft: 20.Dp(), topRight: 20.Dp()),
                };

                _animation.AnimateTo(Content, AnimatablePropertyValue.CreateCornerRadiusValue(destCornerRadius), 0, 100);
                _animation.AnimateTo(Content, AnimatablePropertyValue.CreatePositionValue(destX, 0), 0, 100);
                Content.X = originX;
                _animation.Play();
            } 
        }

        private void OnInterceptTouchEvent(object sender, TouchEventArgs e)
        {
            // If the detector recognises the touch as its gesture, other detectors are cancelled
            // and the event is marked handled, so the rest of the sequence goes to OnTouchEvent.
            _isIntercepted = _panGestureDetector.HandleEvent(this, e.Touch);
            if(_isIntercepted)
            {
                _panGestureDetector.CancelOtherGestureDetectors();
            }
            e.Handled = _isIntercepted;
        }

        private void OnTouchEvent(object sender, TouchEventArgs e)
        {
            if (e.Handled)
                return;

            if (_isIntercepted)
            {
                _panGestureDetector.HandleEvent(sender as View, e.Touch);
                // Only the first touch point's Up ends forwarding.
                if (e.Touch[0].State == TouchState.Up)
                {
                    _isIntercepted = false;
                }
            }
        }

        public View Content 
        {
            get => _content;
            set
            {
                // Setting a new view, or null, first removes the old one from the layout.
                if(_content != null)
                {
                    base.Remove(_content);
                }
                _content = value;
                if(_content!=null)
                {
                    _content.LayoutBounds(1f, 0.5f).LayoutFlags(AbsoluteLayoutFlags.PositionProportional);
                    base.Add(_content);
                }
            }
        }
    }
}
