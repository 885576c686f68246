/*
 * A toggle control with a pill-shaped track and a circular thumb that sits at the left end when
 * unselected and at the right end when selected. Construct builds the view tree and the thumb's
 * travel range. The touch handlers drag the thumb within that range, and on release the nearer end
 * decides the new state. MoveThumb either snaps or animates the thumb to the end for the current
 * state, and recolors the track, its border and the inner thumb. After a long press or a real
 * drag, the intercept handler marks touch events as handled.
 */
using System;
using Tizen.UI.Components.Animations;
using Tizen.UI.Internal;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

public class Switch : Selectable
{
    /// <summary>
    /// A drag is not counted as a move until the finger is more than this many pixels from where it
    /// pressed; used only in OnTouchMoved.
    /// </summary>
    private const float _threshold = 5f;

    /// <summary>
    /// Duration in milliseconds for a full end-to-end thumb move; shorter moves get a proportional
    /// share in MoveThumb.
    /// </summary>
    private const int c_movingThumbDuration = 300;

    private static readonly AlphaFunction s_easing = new AlphaFunction(BuiltinAlphaFunctions.EaseInOut);

    /// <summary>
    /// The thumb's travel range: X of 0 is the unselected end and X equal to this value is the
    /// selected end; a track 52 wide and 32 high gives 20.
    /// </summary>
    private float _movingThumbDistance;

    private View _track;
    private View _thumb;
    private View _thumbInner;

    private Color _trackColor;
    private Color _trackSelectedColor;
    private Color _trackBorderColor;
    private Color _thumbColor;
    private Color _thumbSelectedColor;

    private float _lastTouchPositionX;
    /// <summary>
    /// Set by OnLongPressed and cleared on release or interruption; while set, OnTouchReleased
    /// toggles instead of snapping back.
    /// </summary>
    private bool _longTouchPressed;
    /// <summary>
    /// Becomes true once a drag passes the threshold inside the track, and stays true until release
    /// or interruption.
    /// </summary>
    private bool _isMoved;
    private float _initTouchPositionX;

    private Animation _animation;

    /// <summary>
    /// Input device of the last long press, handed to Toggle on release.
    /// </summary>
    private KeyDeviceClass _device;

    /// <summary>
    /// Initializes a new instance of <see cref="Switch"/>.
    /// </summary>
    public Switch()
        : this(SwitchVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of <see cref="Switch"/> with given variables.
    /// </summary>
    public Switch(SwitchVariables variables) : base(variables)
    {
        if (variables == null)
        {
            throw new ArgumentNullException(nameof(variables));
        }

        // Construct assigns _thumb, _thumbInner and _track, which every touch handler and
        // MoveThumb dereference.
        Construct(variables);

        LongPressed += OnLongPressed;
        InterceptTouchEvent += OnInterceptTouchEvent;

        AccessibilityRole = AccessibilityRole.ToggleButton;
    }

    /// <inheritdoc/>
    public override View GetTouchEffectTarget()
    {
        if (!IsClickable)
        {
            return null;
        }

        return _thumb;
    }

    /// <inheritdoc/>
    public override View GetTouchEffectSecondaryTarget()
    {
        return _thumbInner;
    }

    /// <inheritdoc/>
    protected override void OnSelectedChanged(KeyDeviceClass device)
    {
        // A device value of None moves the thumb instantly; any other device animates it.
        MoveThumb(device != KeyDeviceClass.None);
        base.OnSelectedChanged(device);
    }

    /// <inheritdoc/>
    protected override bool OnTouchPressed(TouchEventArgs e)
    {
        // Both positions restart at the press point, so the move threshold and the drag delta are
        // measured per gesture.
        _initTouchPositionX = _lastTouchPositionX = e.Touch[0].Position.X;
        _isMoved = false;
        return base.OnTouchPressed(e);
    }

    /// <inheritdoc/>
    protected override bool OnTouchMoved(TouchEventArgs e)
    {
        var positionX = e.Touch[0].Position.X;
        // Shifts the thumb by the finger delta since the last event, clamped to the track; thumb
        // at 5, last X 100, new X 112, range 20 gives 17.
        var newPositionX = Math.Clamp(_thumb.X + positionX - _lastTouchPositionX, 0, _movingThumbDistance);
        _lastTouchPositionX = positionX;

        // The thumb must lie strictly between the ends, so pushing against an end never counts as
        // a move.
        if (!_isMoved && newPositionX > 0 && newPositionX < _movingThumbDistance && Math.Abs(positionX - _initTouchPositionX) > _threshold)
        {
            _isMoved = true;
        }

        // Sets X directly; the colors still follow IsSelected, not the drag position.
        MoveThumb(newPositionX);
        return base.OnTouchMoved(e);
    }

    /// <inheritdoc/>
    protected override bool OnTouchInterrupted(TouchEventArgs e)
    {
        var ret = base.OnTouchInterrupted(e);

        _longTouchPressed = false;
        _isMoved = false;

        // Puts the thumb back without animation at the end matching the unchanged IsSelected.
        MoveThumb(false);
        return ret;
    }

    /// <inheritdoc/>
    protected override bool OnTouchReleased(TouchEventArgs e)
    {
        var ret = base.OnTouchReleased(e);
        // The thumb's fraction of the range is rounded to pick a side; with range 20, X 12 gives
        // 0.6 and true, while X 10 gives 0.5, which Math.Round takes to 0, so false.
        var isTouchedSelected = Convert.ToBoolean(Math.Round(_thumb.X / _movingThumbDistance));

        if (isTouchedSelected != IsSelected)
        {
            // A drag that ended on the other side of the midpoint sets the new state.
            IsSelected = isTouchedSelected;
        }
        else if (_longTouchPressed)
        {
            // A long press whose thumb stayed on the same side toggles, using the device recorded
            // by OnLongPressed.
            Toggle(_device);
        }
        else
        {
            // Otherwise the thumb animates back to the end of the current state.
            MoveThumb(true);
        }

        _longTouchPressed = false;
        _isMoved = false;

        return ret;
    }

    /// <inheritdoc/>
    protected override void Dispose(bool disposing)
    {
        // The animation is created lazily on the first animated move, so it can still be null.
        if (disposing && _animation != null)
        {
            _animation.Clear();
            _animation.Dispose();
        }

        base.Dispose(disposing);
    }

    private void Construct(SwitchVariables variables)
    {
        // The desired size is the track plus the padding on each axis.
        DesiredWidth = variables.TrackWidth + variables.Padding.HorizontalThickness;
        DesiredHeight = variables.TrackHeight + variables.Padding.VerticalThickness;

        ClippingMode = ClippingMode.ClipToBoundingBox;

        // When unselected, the border and the thumb share the outline color; a selected thumb uses
        // the variables' thumb color.
        _trackBorderColor = MaterialColor.Outline;
        _thumbColor = MaterialColor.Outline;
        _thumbSelectedColor = variables.ThumbColor;

        Body = new Grid()
        {
            Padding = variables.Padding,
            Children =
            {
                new ViewGroup
                {
                    DesiredWidth = variables.TrackWidth,
                    DesiredHeight = variables.TrackHeight,
                    CornerRadius = new CornerRadius(0.5f, true),
                    BackgroundColor = variables.TrackColor,
                    BorderlineColor = _trackBorderColor,
                    BorderlineWidth = 1,
                    AccessibilityHidden = true,
                    Children =
                    {
                        new ViewGroup
                        {
                            // The thumb is as wide as the track is high and takes its height from
                            // the track, so the half corner radius makes it a circle.
                            DesiredWidth = variables.TrackHeight,
                            HeightResizePolicy = ResizePolicy.SizeRelativeToParent,
                            CornerRadius = new CornerRadius(0.5f, true),
                            AccessibilityHidden = true,
                            Children =
                            {
                                new View()
                                {
                                    ParentOrigin = OriginPoint.Center,
                                    PivotPoint = OriginPoint.Center,
                                    PositionUsesPivotPoint = true,
                                    WidthResizePolicy = ResizePolicy.SizeFixedOffsetFromParent,
                                    HeightResizePolicy = ResizePolicy.SizeFixedOffsetFromParent,
                                    BackgroundColor = _thumbColor,
                                    CornerRadius = new CornerRadius(0.5f, true),
                                    AccessibilityHidden = true,
                                }.Self(out _thumbInner).Self(o =>
                                {
                                    _thumbInner = o;
                                    // Negative offsets shrink the inner view relative to the thumb
                                    // by the thumb padding's total on each axis.
                                    _thumbInner.SetResizePolicyFactor(new Size(-variables.ThumbPadding.HorizontalThickness, -variables.ThumbPadding.VerticalThickness));
                                }),
                            },
                        }.Self(o =>
                        {
                            _thumb = o;
                            DaliProperty.Set(_thumb, DaliPropertyKey.View.WidthForHeight, true);
                        }),
                    },
                }.LayoutBounds(0.5f, 0.5f, -1, -1).LayoutFlags(AbsoluteLayoutFlags.PositionProportional).Self(out _track),
            },
        };

        _trackColor = variables.TrackColor;
        _trackSelectedColor = variables.TrackSelectedColor;

        // The thumb's own width is the track height, so the space left for it to slide is the
        // track width minus that.
        _movingThumbDistance = variables.TrackWidth - variables.TrackHeight;
    }

    private void MoveThumb(bool animate)
    {
        var expectedThumbPosition = IsSelected ? _movingThumbDistance : 0;
        if (animate)
        {
            var animation = GetEmptyAnimation();
            // The duration scales with the distance left; with range 20, thumb at 5 and target 20,
            // it is 15/20 × 300 = 225 ms.
            var thumbDuration = (int)(Math.Abs(_thumb.X - expectedThumbPosition) / _movingThumbDistance * c_movingThumbDuration);

            animation.Animate(_thumb).PositionXTo(expectedThumbPosition, thumbDuration, s_easing, 0);
            animation.Play();
        }
        else
        {
            _thumb.X = expectedThumbPosition;
        }

        // The colors switch at once and are not animated with the thumb.
        _track.BackgroundColor = GetExpectedTrackColor();
        _track.BorderlineColor = GetExpectedTrackBorderColor();
        _thumbInner.BackgroundColor = GetExpectedThumbColor();
    }

    private void MoveThumb(float positionX)
    {
        _thumb.X = positionX;
        _track.BackgroundColor = GetExpectedTrackColor();
        _track.BorderlineColor = GetExpectedTrackBorderColor();
        _thumbInner.BackgroundColor = GetExpectedThumbColor();
    }

    /// <summary>
    /// One Animation is reused; Stop and Clear drop any earlier thumb move before MoveThumb adds
    /// the new one.
    /// </summary>
    private Animation GetEmptyAnimation()
    {
        if (_animation == null)
        {
            _animation = new Animation()
            {
                EndAction = AnimationEndAction.BakeFinal,
            };
        }
        else
        {
            _animation.Stop();
            _animation.Clear();
        }

        return _animation;
    }

    private void OnLongPressed(object sender, InputEventArgs e)
    {
        _longTouchPressed = true;
        _device = e.InputDevice;

        // Only long presses from touch are marked handled; those from other devices are left
        // unhandled.
        e.Handled = e.InputDevice == KeyDeviceClass.Touch;
    }

    private void OnInterceptTouchEvent(object sender, TouchEventArgs e)
    {
        // During a drag or after a long press, this handler marks touch events as handled.
        e.Handled = _isMoved || _longTouchPressed;
    }

    private Color GetExpectedTrackColor()
    {
        if (!IsSelected)
        {
            return _trackColor;
        }

        return _trackSelectedColor;
    }

    /// <summary>
    /// When selected, the border takes Color.Default instead of the outline color.
    /// </summary>
    private Color GetExpectedTrackBorderColor()
    {
        if (!IsSelected)
        {
            return _trackBorderColor;
        }

        return Color.Default;
    }

    private Color GetExpectedThumbColor()
    {
        if (!IsSelected)
        {
            return _thumbColor;
        }

        return _thumbSelectedColor;
    }
}
