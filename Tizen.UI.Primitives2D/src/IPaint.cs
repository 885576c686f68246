/*
 * Contract for paints: fill and stroke settings are held as properties and applied to a shape by
 * Fill and Stroke.
 */
namespace Tizen.UI.Primitives2D;

public interface IPaint
{
    FillRule FillRule { get; set; }
    StrokeCap StrokeCap { get; set; }
    float[] StrokeDashArray { get; set; }
    StrokeJoin StrokeJoin { get; set; }
    float StrokeWidth { get; set; }

    void Fill(Shape shape);
    void Stroke(Shape shape);
}
