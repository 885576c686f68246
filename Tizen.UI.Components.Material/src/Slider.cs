using System;
using Tizen.UI.Components.Animations;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// A simple linear slider component that allows the user to select a number from a fixed range of values by
/// moving a handle.
/// </summary>
public class Slider : InteractiveProgress
{
    /// <summary>
    /// Default factor by which the track, clipper and trail heights grow while a touch is held;
    /// overridden by the "--track-scale-factor" variable when present.
    /// </summary>
    private const float c_trackScaleFactor = 1.5f;
    
    private static readonly string s_trackScaleFactorName = "--track-scale-factor";
    private static readonly AlphaFunction s_scaleAlpha = new (BuiltinAlphaFunctions.CubicBezier0250);

    private readonly float _trackScaleFactor;
    
    private View _track;
    private View _trackContainer;
    private View _trailClipper;
    private View _trail;
    private View _handle;
    private float _trackHeight;
    private float _trackWidth;
    private Bezier? _trailEasing;
    private Animation? _animation;
    private TouchState _lastTouchState = TouchState.Up;

    /// <summary>
    /// Initializes a new instance of the <see cref="Slider"/> class with a range between two values.
    /// </summary>
    /// <param name="minimumValue">The minimum value that the Slider can represent.</param>
    /// <param name="maximumValue">The maximum value that the Slider can represent.</param>
    public Slider(float minimumValue, float maximumValue) : this(minimumValue, maximumValue, SliderVariables.Default)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Slider"/> class with a range between two values.
    /// </summary>
    /// <param name="minimumValue">The minimum value that the Slider can represent.</param>
    /// <param name="maximumValue">The maximum value that the Slider can represent.</param>
    /// <param name="variables">The slider variables.</param>
    public Slider(float minimumValue, float maximumValue, SliderVariables variables) : base(minimumValue, maximumValue)
    {
        // Read once at construction, so later changes to the variables do not affect an existing
        // slider.
        _trackScaleFactor = variables.GetNullable(s_trackScaleFactorName, c_trackScaleFactor);
        Construct(variables);
    }
    
    /// <summary>
    /// Gets or sets the track thickness.
    /// </summary>
    public float TrackThickness
    {
        get => _trackHeight;
        // Sets the container height, the cached height and the track, clipper and trail heights
        // together, as OnRelayout does for a laid-out container height.
        set => _track.Height = _trailClipper.Height = _trail.Height = _trackContainer.DesiredHeight = _trackHeight = value;
    }

    /// <summary>
    /// Gets or sets the color of the track.
    /// </summary>
    public Color TrackColor
    {
        get => _track.BackgroundColor;
        set => _track.BackgroundColor = value;
    }

    /// <summary>
    /// Gets or sets the color of the trail.
    /// </summary>
    public Color TrailColor
    {
        get => _trail.BackgroundColor;
        set => _trail.BackgroundColor = value;
    }
    
    /// <summary>
    /// Gets or sets the step of the key.
    /// </summary>
    public float KeyStep { get; set; }
    
    /// <summary>
    /// Gets or sets the function to generate the accessibility value text.
    /// </summary>
    public Func<Slider, string>? AccessibilityValueTextGenerator { get; set; }
    
    /// <summary>
    /// Gets or sets the padding.
    /// </summary>
    public Thickness Padding
    {
        get => Layout.Padding;
        set => Layout.Padding = value;
    }

    protected override Rect GetVisualRangeBounds()
    {
        // Uses the cached layout width rather than the track's own width, so the range matches
        // what OnRelayout last measured.
        return new Rect(_track.X, _track.Y, _trackWidth, _track.Height);
    }

    private Layouts.Grid Layout => Body as Layouts.Grid;

    protected override void OnPointRatioChanged(bool valueUpdated, KeyDeviceClass device)
    {
        // The handle and trail follow the pointer ratio, which may differ from the committed value
        // ratio while dragging.
        UpdateTrail(PointRatio);
    }

    protected override void OnTouch(object sender, TouchEventArgs e)
    {
        base.OnTouch(sender, e);
        
        // Only the first touch point is examined; additional fingers do not drive the press
        // effect.
        TouchState currentTouchState = e.Touch[0].State;
        
        // Handle finish interaction
        if (_lastTouchState == TouchState.Down)
        {
            if (TouchHelper.HasTouchEnded(e.Touch[0]))
            {
                PlayInteractionFinishedEffect(KeyDeviceClass.Touch);
            }
        }
        else if (currentTouchState == TouchState.Down)
        {
            PlayInteractionStartedEffect(KeyDeviceClass.Touch);
        }
        
        // A drag's motion keeps the press, so the finish effect still plays when it ends.
        if (_lastTouchState != TouchState.Down || TouchHelper.HasTouchEnded(e.Touch[0]))
        {
            _lastTouchState = currentTouchState;
        }

        // Marked handled so the touch does not propagate past the slider.
        e.Handled = true;
    }

    protected override string GetAccessibilityValueText()
    {
        return AccessibilityValueTextGenerator != null
            ? AccessibilityValueTextGenerator.Invoke(this)
            : base.GetAccessibilityValueText();
    }

    protected override bool OnAccessibilityActionReceived(AccessibilityAction actionType)
    {
        // Update the value since the Default View handles the cyclic with value of the Slider.
        AccessibilityValue = GetAccessibilityValueText();
        // The value text is refreshed before the base handles the action, so the announced text
        // reflects the current value.
        return base.OnAccessibilityActionReceived(actionType);
    }

    /// <summary>
    /// Called when the track view has been added.
    /// </summary>
    /// <param name="track">The track.</param>
    protected virtual void OnTrackAdded(View track)
    {
    }

    /// <summary>
    /// Called when the trail view has been added.
    /// </summary>
    /// <param name="trail">The trail.</param>
    protected virtual void OnTrailAdded(View trail)
    {
    }

    /// <summary>
    /// Called when the trail view has been updated.
    /// </summary>
    /// <param name="x">The x position.</param>
    /// <param name="y">The y position.</param>
    protected virtual void OnTrailUpdated(float x, float y)
    {
    }

    /// <summary>
    /// Called when the handle view has been added.
    /// </summary>
    /// <param name="handle">The handle.</param>
    protected virtual void OnHandleAdded(View handle)
    {
    }

    /// <summary>
    /// Called when the track length has changed.
    /// </summary>
    /// <param name="trackLength">The track length.</param>
    protected virtual void OnTrackLengthChanged(float trackLength)
    {
        // The easing depends on both track and handle width, so it is rebuilt before the trail is
        // redrawn with the new length.
        UpdateTrailEasing(_trackWidth, _handle.Width);
        UpdateTrail(ValueRatio);
    }

    /// <summary>
    /// Animates the state of the UI to represent the start of a user interaction.
    /// </summary>
    /// <param name="device">The device.</param>
    protected virtual void PlayInteractionStartedEffect(KeyDeviceClass device)
    {
        if (device != KeyDeviceClass.Touch)
        {
            return;
        }
        
        // Reuses one animation, cleared first, so a finish effect started mid-press replaces the
        // start effect instead of running alongside it.
        var animation = GetEmptyAnimation();

        // The handle shrinks and fades out while the track, clipper and trail grow by the scale
        // factor; for example, a 4 track height with factor 1.5 animates to 6.
        animation.Animate(_handle).ScaleTo(new Size(0, 0), 350, s_scaleAlpha);
        animation.Animate(_handle).OpacityTo(0, 100);
        animation.Animate(_track).HeightTo(_trackHeight * _trackScaleFactor, 350, s_scaleAlpha);
        animation.Animate(_trailClipper).HeightTo(_trackHeight * _trackScaleFactor, 350, s_scaleAlpha);
        animation.Animate(_trail).HeightTo(_trackHeight * _trackScaleFactor, 350, s_scaleAlpha);

        animation.Play();
    }

    /// <summary>
    /// Animates the state of the UI to represent the finish of a user interaction.
    /// </summary>
    /// <param name="device">The device.</param>
    protected virtual void PlayInteractionFinishedEffect(KeyDeviceClass device)
    {
        if (device != KeyDeviceClass.Touch)
        {
            return;
        }

        var animation = GetEmptyAnimation();

        // Reverses the press effect back to the cached track height; the handle scale returns to 1
        // and its opacity to 1.
        animation.Animate(_handle).ScaleTo(new Size(1, 1), 350, s_scaleAlpha);
        animation.Animate(_handle).OpacityTo(1, 100);
        animation.Animate(_track).HeightTo(_trackHeight, 350, s_scaleAlpha);
        animation.Animate(_trailClipper).HeightTo(_trackHeight, 350, s_scaleAlpha);
        animation.Animate(_trail).HeightTo(_trackHeight, 350, s_scaleAlpha);
        
        animation.Play();
    }

    /// <summary>
    /// Eases the trail ratio. 
    /// </summary>
    /// <param name="ratio">The ratio of the value.</param>
    /// <returns>The eased trail ratio.</returns>
    protected virtual float EaseTrailRatio(float ratio)
    {
        // Without an easing curve (track not wider than the handle, or either width zero) the
        // ratio passes through linearly.
        return _trailEasing?.Ease(ratio) ?? ratio;
    }
    
    protected override float GetKeyStep()
    {
        // A non-positive KeyStep falls back to the base step.
        return KeyStep > 0 ? KeyStep : base.GetKeyStep();
    }

    private void Construct(SliderVariables variables)
    {
        _trackHeight = variables.TrackThickness;
        
        this.Fill();

        Body = new Layouts.Grid
        {
            Padding = variables.Padding,
            Children =
            {
                new ViewGroup
                {
                    DesiredHeight = _trackHeight,
                    Children =
                    {
                        new ViewGroup
                        {
                            // A track is required only for accessibility hint.
                            // We don't support touch or selection of track for Slider.
                            AccessibilityHidden = true,
                            WidthResizePolicy = ResizePolicy.FillToParent,
                            Height = _trackHeight,
                            PivotPoint = OriginPoint.CenterLeft,
                            ParentOrigin = OriginPoint.CenterLeft,
                            PositionUsesPivotPoint = true,
                            CornerRadius = new CornerRadius(0.5f, true),
                            BackgroundColor = variables.TrackColor,
                            Children =
                            {
                                new ViewGroup
                                {
                                    // The clipper starts at zero width and UpdateTrail widens it;
                                    // the full-width trail inside is clipped to show progress.
                                    Width = 0,
                                    Height = _trackHeight,
                                    ClippingMode = ClippingMode.ClipToBoundingBox,
                                    Children =
                                    {
                                        new View
                                        {
                                            Height = _trackHeight,
                                            CornerRadius = new CornerRadius(0.5f, true),
                                            BackgroundColor = variables.TrailColor
                                        }.Self(out View trail)
                                    }
                                }.Self(out View trailClipper),
                                new View
                                {
                                    Width = variables.HandleWidth,
                                    Height = variables.HandleHeight,
                                    BackgroundColor = variables.HandleColor,
                                    PivotPoint = OriginPoint.CenterLeft,
                                    ParentOrigin = OriginPoint.CenterLeft,
                                    PositionUsesPivotPoint = true
                                }.Margin(6f.Spx(), 0, 6f.Spx(), 0).Self(out View handle)
                            }
                        }.FillHorizontal().StartVertical().Self(out View track)
                    }
                }.FillHorizontal().Self(out View trackContainer)
            }
        };

        _trackContainer = trackContainer;
        _track = track;
        _trailClipper = trailClipper;
        _trail = trail;
        _handle = handle;

        // Track width is known only after layout, so trail and handle sizing is driven from the
        // container's relayout.
        _trackContainer.Relayout += OnRelayout;
        OnTrackAdded(_track);
        OnTrailAdded(_trail);
        OnHandleAdded(_handle);
    }

    private void OnRelayout(object? sender, EventArgs e)
    {
        float width = _trackContainer.Width;
        float height = _trackContainer.Height;

        if (_trackWidth != width)
        {
            _trackWidth = width;
            // The trail always spans the whole track; only its clipper width reflects the value.
            _trail.Width = _trackWidth;
            OnTrackLengthChanged(_trackWidth);
        }

        if (_trackHeight != height)
        {
            _trackHeight = height;
            // Keeps track, clipper and trail heights in line with the laid-out container height.
            _track.Height = _trailClipper.Height = _trail.Height = height;
        }
    }

    private void UpdateTrail(float ratio)
    {
        // Guards calls that can arrive before Construct has created the views.
        if (_trailClipper == null)
        {
            return;
        }

        // The trail width uses the eased ratio, while the handle uses the linear ratio over the
        // track minus the handle width. For example, with track 200, handle 20 and ratio 0.5, the
        // handle X is 90.
        float trailWidth = _trackWidth * EaseTrailRatio(ratio);

        _trailClipper.Width = trailWidth;
        _handle.X = (_trackWidth - _handle.Width) * ratio;

        // Reports the trail's end point, vertically centred on the track.
        OnTrailUpdated(_track.X + trailWidth, _trackContainer.Y + _trackHeight / 2);
    }
    
    private Animation GetEmptyAnimation()
    {
        _animation?.Clear();
        // Created lazily and cleared before each run; Stop keeps the values reached (StopAndClear
        // would put them back when the effect ends).
        return _animation ??= new Animation { EndAction = AnimationEndAction.Stop };
    }
    
    private void UpdateTrailEasing(float trackWidth, float handleWidth)
    {
        // A curve needs the track to be wider than a non-zero handle; otherwise the ratio is used
        // unchanged.
        if (trackWidth == 0 || handleWidth == 0 || trackWidth <= handleWidth)
        {
            _trailEasing = null;
            return;
        }
        
        // Control points are offset by the handle's share of the track, so the trail end leads the
        // linear position near the start and trails it near the end. For example, handle 20 over
        // track 200 gives points (0, 0.1) and (1, 0.9).
        float handleRatio = handleWidth / trackWidth;
        _trailEasing = new Bezier(new Point(0, handleRatio), new Point(1, 1 - handleRatio));
    }
}
