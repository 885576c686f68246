/*
 * Fills and strokes three shapes with solid, linear and radial paints and checks the dump for each
 * paint's properties. Properties a paint does not set show their defaults.
 */
namespace Tizen.UI.Primitives2D.Tests
{
    public class PaintTests
    {
        [Fact]
        public void SolidAndGradientPaintsFillAndStrokeShapes()
        {
            UITest.Run(app =>
            {
                var view = new VectorView();
                Window.Default.DefaultLayer.Add(view);
                var solid = new Rectangle(0, 0, 10, 10);
                var linear = new Rectangle(0, 0, 20, 20);
                var radial = new Ellipse(5, 5, 5, 5);
                view.Add(solid);
                view.Add(linear);
                view.Add(radial);

                // Colour components from 0 to 1 dump as hex RGBA: (1, 0, 0, 1) becomes #ff0000ff.
                solid.Fill(new SolidPaint(new Color(1, 0, 0, 1)) { FillRule = FillRule.EvenOdd });
                solid.Stroke(new SolidPaint(new Color(0, 0, 1, 1)) { StrokeWidth = 2, StrokeCap = StrokeCap.Round, StrokeJoin = StrokeJoin.Round });
                // This paint sets no cap or join, so the dump shows the defaults, square and
                // bevel.
                var stroke = new LinearGradientPaint(0, 0, 1, 0)
                {
                    GradientStops = new[] { new GradientStop(new Color(1, 0, 0, 1), 0), new GradientStop(new Color(0, 1, 0, 1), 1) },
                    Spread = SpreadType.Pad,
                    StrokeWidth = 3,
                    StrokeDashArray = new[] { 4f, 2f },
                };
                linear.Stroke(stroke);
                // Spread and fill rule are not set here, so the dump shows pad and winding.
                var fill = new RadialGradientPaint(0.5f, 0.5f, 0.5f) { GradientStops = new[] { new GradientStop(new Color(0, 0, 0, 1), 0.5f) } };
                radial.Fill(fill);
                Assert.Equal(new[]
                {
                    "Shape path=[rect(0,0 10x10 r=0,0)] fill=#ff0000ff rule=evenodd stroke=#0000ffff width=2 cap=round join=round",
                    "Shape path=[rect(0,0 20x20 r=0,0)] stroke=linear(0,0 to 1,0) stops=[0:#ff0000ff 1:#00ff00ff] spread=pad width=3 cap=square join=bevel dash=[4,2]",
                    "Shape path=[oval(5,5 r=5,5)] fill=radial(0.5,0.5 r=0.5) stops=[0.5:#000000ff] spread=pad rule=winding",
                }, CanvasDump.Of(view));

                // A paint without a dash pattern leaves the shape's pattern in place.
                linear.Stroke(new SolidPaint(new Color(0, 0, 0, 1)));
                // A SolidPaint that sets no stroke width shows width 0.
                Assert.EndsWith("stroke=#000000ff width=0 cap=square join=bevel dash=[4,2]", CanvasDump.Of(view)[1]);
            });
        }
    }
}
