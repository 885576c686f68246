/*
 * Changes geometry properties of a rectangle, a round rectangle and an ellipse after they are
 * added, and checks that the dump shows each new value.
 */
namespace Tizen.UI.Primitives2D.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void RectangleRoundRectangleAndEllipseFollowTheirGeometry()
        {
            UITest.Run(app =>
            {
                var view = new VectorView();
                Window.Default.DefaultLayer.Add(view);
                var rectangle = new Rectangle(0, 0, 10, 20);
                var round = new RoundRectangle(1, 2, 30, 40, 3, 4);
                var ellipse = new Ellipse(5, 6, 7, 8);
                view.Add(rectangle);
                view.Add(round);
                view.Add(ellipse);

                rectangle.X = 2;
                rectangle.Width = 12;
                round.Height = 44;
                round.RadiusY = 5;
                ellipse.CenterY = 9;
                ellipse.RadiusX = 1;
                // A plain Rectangle dumps with corner radii 0,0. The changes show without a frame
                // wait.
                Assert.Equal(new[] { "Shape path=[rect(2,0 12x20 r=0,0)]", "Shape path=[rect(1,2 30x44 r=3,5)]", "Shape path=[oval(5,9 r=1,8)]" },
                    CanvasDump.Of(view));
            });
        }
    }
}
