/*
 * Draws a circular progress indicator as two vector shapes: a full circle for the track and an arc
 * for the trail whose sweep follows Progress. Each property setter and each real size change from
 * Relayout call Update, which recomputes both strokes and paths from the cached width, height,
 * thickness, progress and colours. Nothing is drawn until a layout has given the view a positive
 * size.
 */
using Tizen.UI.Primitives2D;

namespace Tizen.UI.Components.Material;

/// <summary>
/// ProgressRing internally.
/// </summary>
internal class ProgressRing : VectorView
{
    private CustomShape? _trackShape;
    private CustomShape? _trailShape;

    private float _thickness;
    private float _progress;
    /// <summary>
    /// Last laid-out size, set only in OnRelayout; Update does nothing while either is zero.
    /// </summary>
    private float _width;
    private float _height;

    private Color _trackColor;
    private Color _trailColor;

    private static readonly PropertySetter<ProgressRing, Color> TrackColorSetter
        = new(nameof(TrackColor), (o, v) => o.TrackColor = v);

    private static readonly PropertySetter<ProgressRing, Color> TrailColorSetter
        = new(nameof(TrailColor), (o, v) => o.TrailColor = v);

    public ProgressRing()
    {
        Construct();
    }

    public float Progress
    {
        get => _progress;
        set
        {
            if (_progress != value)
            {
                _progress = value;

                Update();
            }
        }
    }

    public Color TrackColor
    {
        get => _trackColor;
        set
        {
            // Unlike Progress and Thickness, the colour setters have no equality check and always
            // redraw.
            _trackColor = value;
            this.Bind(TrackColorSetter, value);
            Update();
        }
    }

    public Color TrailColor
    {
        get => _trailColor;
        set
        {
            _trailColor = value;
            this.Bind(TrailColorSetter, value);
            Update();
        }
    }

    public float Thickness
    {
        get => _thickness;
        set
        {
            if (_thickness != value)
            {
                _thickness = value;

                Update();
            }
        }
    }

    private void Construct()
    {
        Add(_trackShape = new());
        Add(_trailShape = new());

        // Default stroke of 10 units, which Update reads as an absolute width because it is not
        // below 1.
        _thickness = 10;
        _progress = 0;

        Relayout += OnRelayout;
    }

    private void OnRelayout(object? sender, EventArgs e)
    {
        var width = Width;
        var height = Height;

        // Redraws only when the size actually changes, not on every relayout.
        if (_width != width || _height != height)
        {
            _width = width;
            _height = height;

            Update();
        }
    }

    private void Update()
    {
        if (_width <= 0.0f || _height <= 0.0f)
        {
            return;
        }

        // The ring fits the smaller side, and both centre coordinates below come out as that
        // half-side, so in a non-square view the ring sits in its top-left square.
        var radius = MathF.Min(_width, _height) / 2;

        var allowableThickness = MathF.Max(0, _thickness);

        // A thickness below 1 is a fraction of the radius and anything else is an absolute width,
        // capped at the radius. For 100×60, radius 30: 0.5 gives 15, 10 gives 10 and 50 gives 30.
        allowableThickness = ComponentMathF.MinNumber(allowableThickness < 1.0f ? radius * allowableThickness : allowableThickness, radius);

        var halfThickness = allowableThickness / 2;

        // The stroke is centred on the path, so the path radius shrinks by half the stroke to keep
        // the outer edge inside the view.
        radius -= halfThickness;

        var centerX = radius + halfThickness;
        var centerY = radius + halfThickness;
        // Progress maps linearly to degrees: 0.25 gives 90 and 1 gives 360.
        var sweepAngle = _progress * 100 * 3.6f;

        var trackPaint = new SolidPaint()
        {
            Color = _trackColor!,
            StrokeWidth = allowableThickness
        };

        _trackShape!.Stroke(trackPaint);
        _trackShape!.Path = new IPath[]
        {
            new DrawCircle(centerX, centerY, radius)
        };

        var trailPaint = new SolidPaint()
        {
            Color = _trailColor!,
            StrokeWidth = allowableThickness,
            StrokeCap = Primitives2D.StrokeCap.Round,
        };

        _trailShape!.Stroke(trailPaint);
        // The arc begins at 270 degrees and sweeps by the angle computed above; its round caps
        // extend slightly past both ends.
        _trailShape!.Path = new IPath[]
        {
            new ArcTo(centerX, centerY, radius, 270.0f, sweepAngle, false)
        };
    }
}
