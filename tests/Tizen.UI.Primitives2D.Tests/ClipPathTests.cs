/*
 * Sets an ellipse as the clip path of a rectangle and checks that the dump shows the clip indented
 * under the clipped shape, rather than as a drawable of its own.
 */
namespace Tizen.UI.Primitives2D.Tests
{
    public class ClipPathTests
    {
        [Fact]
        public void AShapeClipsAnother()
        {
            UITest.Run(app =>
            {
                var view = new VectorView();
                Window.Default.DefaultLayer.Add(view);
                var shape = new Rectangle(0, 0, 10, 10);
                shape.ClipPath(new Ellipse(5, 5, 5, 5));
                view.Add(shape);
                Assert.Equal(new[] { "Shape path=[rect(0,0 10x10 r=0,0)]", "  clip: Shape path=[oval(5,5 r=5,5)]" }, CanvasDump.Of(view));
            });
        }
    }
}
