using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Tizen.UI;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents a LevelBar whose value can be adjusted by tapping a point on the LevelBar or by moving the handle to a ratio.
/// </summary>
/// <remarks>
/// <para>
/// The LevelBar has a handle, which can be grabbed and moved, to indicate the value's position.
/// The area of the LevelBar before the handle is filled in when the LevelBar is made active by performing a keyboard or mouse down action on it.
/// </para>
/// </remarks>
public class LevelBar : InteractiveProgress
{
    private View _track = null!;
    private View _trailClipper = null!;
    private View _trail = null!;
    private View _handle = null!;
    private ViewGroup _dividerContainer = null!;

    private float _trackHeight;
    private float _trackWidth;
    private Color _dividerColor;
    private float _dividerOffset;
    private bool _handleAlignmenEnabled;

    /// <summary>
    /// Initializes a new instance of the <see cref="LevelBar"/> class.
    /// </summary>
    public LevelBar(float minimumValue, float maximumValue, int valueStepCount) : this(minimumValue, maximumValue, valueStepCount, LevelBarVariables.Default)
    {
    }

    public LevelBar(float minimumValue, float maximumValue, int valueStepCount, LevelBarVariables variables) : base(minimumValue, maximumValue)
    {
        Construct(variables);
        // The step count triggers OnValueStepChanged and UpdateDivider, which read
        // _dividerContainer and _trackHeight, so Construct must already have run.
        ValueStepCount = valueStepCount; // Note that this must be set after construct to ensure that the layout is properly initialized.
    }

    /// <summary>
    /// Gets or sets the thickness of track.
    /// </summary>
    public float TrackThickness
    {
        get
        {
            return _trackHeight;
        }
        set
        {
            // This updates the stored height used by the trail and marker maths together with the
            // visible height. Markers that already exist are not resized here.
            _track.DesiredHeight = _trackHeight = value;
            UpdateTrail(PointRatio);
        }
    }

    /// <summary>
    /// Gets or sets the padding.
    /// </summary>
    public Thickness Padding
    {
        get
        {
            return Layout.Padding;
        }
        set
        {
            Layout.Padding = value;
        }
    }

    /// <summary>
    /// Gets the bounds of visual-effective range.
    /// </summary>
    protected override Rect GetVisualRangeBounds()
    {
        return new Rect(_track.X, _track.Y, _trackWidth, _track.Height);
    }

    private Grid Layout => Body as Grid;

    /// <summary>
    /// Processes when the <see cref="InteractiveProgress.ValueStep"/> property value is changed.
    /// </summary>
    protected override void OnValueStepChanged(float valueStep)
    {
        if (ComponentMathF.NearlyEquals(valueStep, 0))
        {
            // A step of zero means ValueStepCount is 1 or less, which leaves no step markers to
            // lay out, so it is rejected here.
            throw new InvalidOperationException($"{nameof(ValueStepCount)} {ValueStepCount} is not allowed. It should be greater than 1.");
        }
        UpdateDivider();
    }

    /// <summary>
    /// Processes when the <see cref="InteractiveProgress.PointRatio"/> property is changed.
    /// </summary>
    protected override void OnPointRatioChanged(bool valueUpdated, KeyDeviceClass device)
    {
        UpdateTrail(PointRatio);
        UpdateDivider();
    }

    /// <summary>
    /// Processes the new track when it is added.
    /// </summary>
    protected virtual void OnTrackAdded(View track)
    {
    }

    /// <summary>
    /// Processes when the track's length is changed.
    /// </summary>
    protected virtual void OnTrackLengthChanged(float trackLength)
    {
        // This uses ValueRatio, while property changes use PointRatio, so after a resize the trail
        // shows the committed value.
        UpdateTrail(ValueRatio);
        UpdateDivider();
    }

    /// <summary>
    /// Processes the new trail when it is added.
    /// </summary>
    protected virtual void OnTrailAdded(View trail)
    {
    }

    /// <summary>
    /// Processes when the trail's position is updated.
    /// </summary>
    protected virtual void OnTrailUpdated(float x, float y)
    {
    }

    /// <summary>
    /// Processes the new handle when it is added.
    /// </summary>
    protected virtual void OnHandleAdded(View handle)
    {
    }

    /// <summary>
    /// Processes the new divider when it is added at the index.
    /// </summary>
    protected virtual void OnDividerAdded(int index)
    {
    }

    /// <summary>
    /// Processes when the divider's position is updated.
    /// </summary>
    protected virtual void OnDividerUpdated(int index, float x, float y)
    {
    }

    /// <summary>
    /// Processes when the divider at the index is removed.
    /// </summary>
    protected virtual void OnDividerRemoved(int index)
    {
    }

    /// <summary>
    /// Applies an easing function to the ratio for visual-only.
    /// </summary>
    protected virtual float EaseTrailRatio(float ratio)
    {
        return ratio;
    }

    private void Construct(LevelBarVariables variables)
    {
        _trackHeight = variables.TrackThickness;
        _dividerColor = variables.DividerColor;
        _dividerOffset = variables.DividerOffset;
        _handleAlignmenEnabled = variables.HandleAlignmentEnabled;
        this.Fill();

        Body = new Grid
        {
            Padding = variables.Padding,
            Children =
            {
                new ViewGroup
                {
                    DesiredHeight = _trackHeight,
                    CornerRadius = new CornerRadius(0.5f, true),
                    BackgroundColor = variables.TrackColor,
                    Children =
                    {
                        new ViewGroup
                        {
                            Width = 0,
                            HeightResizePolicy = ResizePolicy.FillToParent,
                            ClippingMode = ClippingMode.ClipChildren,
                            Children =
                            {
                                new View
                                {
                                    HeightResizePolicy = ResizePolicy.FillToParent,
                                    CornerRadius = new CornerRadius(0.5f, true),
                                    BackgroundColor = variables.TrailColor
                                }.Self(out _trail)
                            }
                        }.Self(out _trailClipper),
                        new ViewGroup
                        {
                            WidthResizePolicy = ResizePolicy.FillToParent,
                            HeightResizePolicy = ResizePolicy.FillToParent,
                        }.Self(out _dividerContainer),
                        new View // Handle
                        {
                            Width = variables.HandleWidth, Height = variables.HandleHeight,
                            BackgroundColor = variables.HandleColor,
                            BorderlineColor = MaterialColor.Primary,
                            PivotPoint = OriginPoint.Center, ParentOrigin = OriginPoint.CenterLeft, PositionUsesPivotPoint = true
                        }.Self(out _handle)
                    }
                }.FillHorizontal().Self(out _track)
            }
        };
        // The track width is unknown until layout runs. Trail and marker positions stay at zero
        // width until the first Relayout.
        _track.Relayout += OnRelayout;
        OnTrackAdded(_track);
        OnTrailAdded(_trail);
        OnHandleAdded(_handle);
    }

    private void OnRelayout(object sender, EventArgs e)
    {
        var length = _track.Width;
        // Relayout can fire without a size change. The check limits the trail resize and the
        // subclass callback to real width changes.
        if (_trackWidth != length)
        {
            _trackWidth = length;
            // The trail is as wide as the whole track, and the clipper's width decides how much of
            // it shows. This lets its rounded end stay intact.
            _trail.Width = _trackWidth;
            OnTrackLengthChanged(_trackWidth);
        }
    }

    private void UpdateTrail(float ratio)
    {
        // UpdateTrail can run before Construct has created the clipper, and this guard makes it a
        // no-op then.
        if (_trailClipper == null)
        {
            return;
        }

        var halfHeight = _trackHeight / 2;
        // The usable travel is the track width minus one track height, which keeps half a height
        // of rounded cap at each end. For example, a 200 wide, 20 high track at ratio 0.5 gives a
        // trail of 90.
        var trailLength = (_trackWidth - _trackHeight) * ratio;
        if (_handleAlignmenEnabled)
        {
            // This keeps the whole handle inside the track. For example, with a 200 track, a 40
            // handle and ratio 0.5, the centre lands at 160 * 0.5 + 20 = 100.
            _handle.X = (_trackWidth - _handle.Width) * ratio + _handle.Width / 2; // (Track width) * ratio + Handle location correction(1/2 size of handle)
        }
        else
        {
            // This centres the handle over the end of the trail, half a track height in from its
            // start. The same 200 by 20 track at 0.5 puts it at 90 + 10 = 100.
            _handle.X = trailLength + halfHeight;
        }
        // At 0 the clipper collapses so that no cap shows. At 1 it reaches the full track width.
        // Anywhere in between, it stops at the handle centre.
        _trailClipper.Width = trailLength + (ratio == 0 ? 0 : ratio == 1 ? halfHeight * 2 : halfHeight);
        OnTrailUpdated(_track.X + trailLength + halfHeight, _track.Y + _trackHeight / 2);
    }

    private void UpdateDivider()
    {
        if (ValueStepCount > 1) // Have dividers
        {
            var halfHeight = _trackHeight / 2;
            // This is the spacing between markers, not a trail. A 200 by 20 track with 4 steps
            // puts markers 45 apart, at x = 10, 55, 100, 145 and 190.
            var trailLength = (_trackWidth - _trackHeight) / ValueStepCount;
            // There is one marker per step boundary, so both ends get a marker: n steps give n + 1
            // markers.
            var dividerCount = ValueStepCount + 1;
            var increment = 1f / ValueStepCount;
            EnsureDividerCount(dividerCount);
            for (var i = 0; i < dividerCount; ++i)
            {
                var divider = _dividerContainer[i];
                var x = i * trailLength + halfHeight;
                divider.X = x;
                OnDividerUpdated(i, _track.X + x, _track.Y + _trackHeight / 2);

                var checkpoint = i * increment;
                // Markers behind the current value, the one under it and the ones ahead each get
                // their own colour. The middle case is an exact float comparison, so it matches
                // only when the ratio lands exactly on a checkpoint.
                if (ValueRatio > checkpoint)
                {
                    _dividerContainer[i].BackgroundColor = MaterialColor.SecondaryContainer;
                }
                else if(ValueRatio == checkpoint)
                {
                    _dividerContainer[i].BackgroundColor = Color.Transparent;
                }
                else
                {
                    _dividerContainer[i].BackgroundColor = MaterialColor.Primary;
                }
            }
        }
        else // No divider
        {
            if(_dividerContainer.Count > 0)
            {
                // Removal goes from the last index down, so the index passed to OnDividerRemoved
                // stays the marker's position while the earlier ones are still present.
                for(var index = _dividerContainer.Count - 1; index >= 0; --index)
                {
                    var divider = _dividerContainer[index];
                    _dividerContainer.Remove(divider);
                    divider.Dispose();
                    OnDividerRemoved(index);
                }
            }
        }
    }

    private void EnsureDividerCount(int count)
    {
        // Surplus markers are trimmed from the end and existing ones are kept. Only the missing
        // ones are created below.
        for(var index = _dividerContainer.Count - 1; index >= count; --index)
        {
            var divider = _dividerContainer[index];
            _dividerContainer.Remove(divider);
            divider.Dispose();
            OnDividerRemoved(index);
        }

        // Each marker is inset by at least 1 on each side, even when the offset is smaller. For
        // example, a track height of 20 with offset 0 gives a size of 18. The size is applied only
        // to newly created markers, so existing ones keep their old size after a thickness change.
        var dividerSize = _trackHeight - MathF.Max(_dividerOffset, 1) * 2;
        for (var index = _dividerContainer.Count; index < count; ++index)
        {
            var divider = new View
            {
                Width = dividerSize, Height = dividerSize,
                BackgroundColor = _dividerColor,
                CornerRadius = new CornerRadius(0.5f, true),
                PivotPoint = OriginPoint.Center, ParentOrigin = OriginPoint.CenterLeft, PositionUsesPivotPoint = true
            };
            _dividerContainer.Add(divider);
            OnDividerAdded(index);
        }
    }
}
