/*
 * Builds a CustomShape from path commands and checks how each command is written in the dump, then
 * replaces the path.
 */
namespace Tizen.UI.Primitives2D.Tests
{
    public class CustomShapeTests
    {
        [Fact]
        public void KeepsThePathOfItsCommandsAndReplacesIt()
        {
            UITest.Run(app =>
            {
                var view = new VectorView();
                Window.Default.DefaultLayer.Add(view);
                var shape = new CustomShape(new[]
                {
                    Path.MoveTo(0, 0), Path.LineTo(10, 0), Path.BezierTo(20, 20, 12, 2, 18, 8), Path.ArcTo(5, 5, 3, 0, 90, true),
                    Path.DrawCircle(1, 1, 1), Path.DrawOval(2, 2, 3, 4), Path.DrawRoundRect(0, 0, 8, 6, 1, 2), Path.Close(),
                });
                view.Add(shape);
                // BezierTo passes the end point first, but the dump lists the two control points
                // first and the end point last. DrawCircle(1, 1, 1) shows as an oval with equal
                // radii.
                Assert.Equal(new[] { "Shape path=[move(0,0) line(10,0) cubic(12,2 18,8 20,20) arc(5,5 r=3 from=0 sweep=90 closed) "
                    + "oval(1,1 r=1,1) oval(2,2 r=3,4) rect(0,0 8x6 r=1,2) close]" }, CanvasDump.Of(view));

                // Setting Path updates the dump with no frame wait.
                shape.Path = new[] { Path.MoveTo(1, 1) };
                Assert.Equal(new[] { "Shape path=[move(1,1)]" }, CanvasDump.Of(view));
                // A null path shows as an empty path.
                shape.Path = null;
                Assert.Equal(new[] { "Shape path=[]" }, CanvasDump.Of(view));
            });
        }
    }
}
