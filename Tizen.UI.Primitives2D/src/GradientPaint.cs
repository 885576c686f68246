/*
 * Base class for gradient paints that wrap a native gradient object and apply it to shapes as fill
 * or stroke. Color stops and spread are sent to the native gradient as soon as they are set. Fill
 * rule, stroke width, cap, join and the dash pattern are kept only in managed properties and are
 * copied onto a shape when Fill or Stroke is called, so a later change needs another call.
 */
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D;

/// <summary>
/// Base class for many types of gradients.
/// </summary>
public abstract class GradientPaint : NObject, IPaint
{
    private List<float> _dashArray = new List<float>();
    private GradientStop[] _gradientStops;
    private SpreadType _spread = SpreadType.Pad;

    public FillRule FillRule { get; set; } = FillRule.Winding;

    public float StrokeWidth { get; set; } = 0;

    public StrokeCap StrokeCap { get; set; } = StrokeCap.Square;

    public StrokeJoin StrokeJoin { get; set; } = StrokeJoin.Bevel;

    protected GradientPaint(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
    {
    }

    /// <summary>
    /// Sets an array of gradient stops.
    /// </summary>
    public GradientStop[] GradientStops
    {
        get
        {
            return _gradientStops;
        }
        set
        {
            _gradientStops = value;
            // Each stop is packed as five floats: offset, then R, G, B and A. Two stops give a
            // ten-float array, with the second stop's offset at index 5.
            float[] colors = new float[_gradientStops.Length * 5];
            int i = 0;
            foreach (var stop in _gradientStops)
            {
                colors[i * 5] = stop.Offset;
                colors[i * 5 + 1] = stop.Color.R;
                colors[i * 5 + 2] = stop.Color.G;
                colors[i * 5 + 3] = stop.Color.B;
                colors[i * 5 + 4] = stop.Color.A;
                i++;
            }
            Interop.Gradient.SetColorStops(Handle, colors, (uint)_gradientStops.Length);
        }
    }

    /// <summary>
    /// Specifies how to fill the area outside the gradient bounds.
    /// </summary>
    public SpreadType Spread
    {
        get
        {
            return _spread;
        }
        set
        {
            _spread = value;
            Interop.Gradient.SetSpread(Handle, (int)_spread);
        }
    }

    public float[] StrokeDashArray
    {
        get => _dashArray.ToArray();
        set
        {
            // The values are copied, so later edits to the caller's array don't change the
            // pattern; null leaves the pattern empty.
            _dashArray.Clear();
            if (value != null)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    _dashArray.Add(value[i]);
                }
            }
        }
    }

    public void Fill(Shape shape)
    {
        Interop.Shape.SetFillRule(shape.Handle, (int)FillRule);
        Interop.Shape.SetFillGradient(shape.Handle, Handle);
    }

    public void Stroke(Shape shape)
    {
        Interop.Shape.SetStrokeWidth(shape.Handle, StrokeWidth);
        Interop.Shape.SetStrokeCap(shape.Handle, (int)StrokeCap);
        Interop.Shape.SetStrokeJoin(shape.Handle, (int)StrokeJoin);
        // With an empty dash array no SetStrokeDash call is sent.
        if (StrokeDashArray.Length != 0) Interop.Shape.SetStrokeDash(shape.Handle, StrokeDashArray, (uint)StrokeDashArray.Length);
        Interop.Shape.SetStrokeGradient(shape.Handle, Handle);
    }
}
