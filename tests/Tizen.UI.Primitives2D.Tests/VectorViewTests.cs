/*
 * Builds a VectorView holding shapes and a DrawableGroup, then checks the dump after adds, removes
 * and clears.
 */
namespace Tizen.UI.Primitives2D.Tests
{
    public class VectorViewTests
    {
        [Fact]
        public void HoldsRemovesAndClearsDrawablesAndGroups()
        {
            UITest.Run(app =>
            {
                var view = new VectorView();
                Window.Default.DefaultLayer.Add(view);
                var first = new Rectangle(0, 0, 10, 10);
                var dot = new Ellipse(5, 5, 2, 2);
                var group = new DrawableGroup();
                var inner = new Rectangle(1, 1, 2, 2);
                group.Add(inner);
                view.Add(first);
                view.Add(group);
                view.Add(dot);
                // Adding first again moves it to the end; it appears only once in the dump.
                view.Add(first);
                Assert.Equal(new[] { "DrawableGroup", "  Shape path=[rect(1,1 2x2 r=0,0)]", "Shape path=[oval(5,5 r=2,2)]", "Shape path=[rect(0,0 10x10 r=0,0)]" }, CanvasDump.Of(view));

                group.Remove(inner);
                view.Remove(dot);
                // The emptied group stays in the view, and first stays last.
                Assert.Equal(new[] { "DrawableGroup", "Shape path=[rect(0,0 10x10 r=0,0)]" }, CanvasDump.Of(view));

                group.Add(inner);
                group.Clear();
                view.Clear();
                Assert.Empty(CanvasDump.Of(view));
                // Clearing the view leaves the group's own list empty too, since the group was
                // cleared first.
                Assert.Empty(group.Drawables);
            });
        }
    }
}
