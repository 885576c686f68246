using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D;

/// <summary>
/// SolidPaint fills an area with plain color.
/// For vextor graphics art, SolidPaint will be used as an stroke color of the line.
/// Also it can be used to set fill color of the area.
/// </summary>
public class SolidPaint : IPaint
{
    private List<float> _dashArray = new List<float>();

    /// <summary>
    /// Specify the Paint's color
    /// </summary>
    public Color Color { get; set; } = Color.Transparent;

    public FillRule FillRule { get; set; } = FillRule.Winding;

    public float StrokeWidth { get; set; } = 0;

    public StrokeCap StrokeCap { get; set; } = StrokeCap.Square;

    public StrokeJoin StrokeJoin { get; set; } = StrokeJoin.Bevel;

    /// <summary>
    /// SolidPaint Constructor
    /// </summary>
    public SolidPaint()
    {
    }

    public SolidPaint(Color color)
    {
        Color = color;
    }

    public float[] StrokeDashArray
    {
        get => _dashArray.ToArray();
        set
        {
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
        // A fresh native colour is made on each call and freed right after use.
        using var colorHandle = Color.ToNative();
        Interop.Shape.SetFillColor(shape.Handle, colorHandle);
    }

    public void Stroke(Shape shape)
    {
        Interop.Shape.SetStrokeWidth(shape.Handle, StrokeWidth);
        Interop.Shape.SetStrokeCap(shape.Handle, (int)StrokeCap);
        Interop.Shape.SetStrokeJoin(shape.Handle, (int)StrokeJoin);
        // An empty dash array leaves any earlier dash pattern on the shape unchanged.
        if (StrokeDashArray.Length != 0) Interop.Shape.SetStrokeDash(shape.Handle, StrokeDashArray, (uint)StrokeDashArray.Length);
        using var colorHandle = Color.ToNative();
        Interop.Shape.SetStrokeColor(shape.Handle, colorHandle);
    }
}
