using Tizen.UI;
using Tizen.UI.Components.Animations;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// A type of edge effect. It has rubber-band effect.
    /// </summary>
    public class BounceEdgeEffect : IEdgeEffect
    {
        private readonly View _parent;

        private Point _sourceOrigin;
        private Animation _releaseAnimation;
        private float _consumedDistance;

        /// <summary>
        /// The view moves at most 30% of MaxDistance; with the default MaxDistance of 0 it never
        /// moves.
        /// </summary>
        private float _maxBounceDistance => MaxDistance * 0.3f;

        /// <summary>
        /// Creates a new instance of <see cref="BounceEdgeEffect" />.
        /// </summary>
        /// <param name="parent">The parent view to maeasure screen size</param>
        public BounceEdgeEffect(View parent) : this(parent, 0) {}

        /// <summary>
        /// Default release time in ms, used when a pull ends and the view returns to its origin.
        /// </summary>
        private readonly int _releaseDuration = 350;
        private readonly AlphaFunction _alphaFunction = new AlphaFunction(BuiltinAlphaFunctions.EaseInOut);

        /// <summary>
        /// Creates a new instance of <see cref="BounceEdgeEffect" />.
        /// </summary>
        /// <param name="parent">The parent view to maeasure screen size</param>
        /// <param name="maxDistance">Max distance that the source view can move</param>
        public BounceEdgeEffect(View parent, float maxDistance)
        {
            _parent = parent;
            MaxDistance = maxDistance;
        }

        /// <summary>
        /// EdgeState current state.
        /// </summary>
        public EdgeState State { get; protected set; }

        /// <summary>
        /// Max distance that the source view can move.
        /// </summary>
        public float MaxDistance { get; set; }

        /// <summary>
        /// A view that reacts to edge effect
        /// </summary>
        public View SourceView { get; set; }

        /// <summary>
        /// The edge toward which the source view moves.
        /// </summary>
        public EdgeDirection EdgeDirection { get; set; }

        /// <summary>
        /// End edge effect.
        /// </summary>
        public virtual void Finish()
        {
            State = EdgeState.Idle;
        }

        /// <summary>
        /// Set velocity.
        /// </summary>
        public virtual void OnAbsorb(float velocity)
        {
            State = EdgeState.Absorb;
        }

        /// <summary>
        /// Set displacement.
        /// </summary>
        public virtual float OnPull(float deltaDistance, float displacement = 0.5f)
        {
            // Takes the origin only when a new pull starts, so later pulls are measured from the
            // same resting point.
            if (State == EdgeState.Idle)
            {
                Initialize();
            }

            // Absorb, Release and Recede reject pulls until Finish puts the effect back in the
            // Idle state.
            if (State != EdgeState.Idle && State != EdgeState.Pull)
            {
                return 0;
            }

            if (SourceView == null)
            {
                return 0;
            }

            State = EdgeState.Pull;

            // Progress is clamped to 1; reaching it switches to Recede, so further pulls are
            // ignored until the view is released.
            _consumedDistance += deltaDistance;
            if (_consumedDistance >= 1)
            {
                _consumedDistance = 1;
                State = EdgeState.Recede;
            }

            switch (EdgeDirection)
            {
                case EdgeDirection.Start:
                    // Each edge moves the view away from that edge; for example, with MaxDistance
                    // 100 and progress 0.5 the offset is 15.
                    SourceView.X = _sourceOrigin.X + _maxBounceDistance * _consumedDistance;
                    break;
                case EdgeDirection.End:
                    SourceView.X = _sourceOrigin.X - _maxBounceDistance * _consumedDistance;
                    break;
                case EdgeDirection.Top:
                    SourceView.Y = _sourceOrigin.Y + _maxBounceDistance * _consumedDistance;
                    break;
                case EdgeDirection.Bottom:
                    SourceView.Y = _sourceOrigin.Y - _maxBounceDistance * _consumedDistance;
                    break;
            }
            return _consumedDistance;
        }

        /// <summary>
        /// Start release animation
        /// </summary>
        public virtual void OnRelease()
        {
            State = EdgeState.Recede;
            // Reset before the animation so the next pull starts from zero.
            _consumedDistance = 0;
            PlayReleaseAnimation(_releaseDuration);
        }

        private void PlayReleaseAnimation(int animDuration)
        {
            if (SourceView == null)
            {
                Finish();
                return;
            }

            if (_releaseAnimation == null)
            {
                // Created once and reused; Clear drops the previous target before the view is
                // animated back to its origin.
                _releaseAnimation = new Animation() { EndAction = AnimationEndAction.Stop };
                _releaseAnimation.Finished += OnReleaseFinished;
            }

            _releaseAnimation.Clear();

            _releaseAnimation.Animate(SourceView).PositionTo(new Point(_sourceOrigin.X, _sourceOrigin.Y), animDuration, _alphaFunction);

            _releaseAnimation.Play();
        }

        private void OnPullFinished(object sender, System.EventArgs e)
        {
            PlayReleaseAnimation(_releaseDuration);
        }

        private void OnReleaseFinished(object sender, System.EventArgs e)
        {
            Finish();
        }

        private void Initialize()
        {
            if (SourceView == null)
            {
                return;
            }
            _sourceOrigin = new Point(SourceView.X, SourceView.Y);
        }
    }
}
