/*
 * Checks that visual objects in one layer take sibling orders 0, 1, 2 in the order they were
 * added, that each reordering call renumbers the others, and that detaching one closes the gap.
 */
namespace Tizen.UI.Visuals.Tests
{
    public class VisualOrderTests
    {
        [Fact]
        public void VisualObjectsKeepAndChangeTheirSiblingOrderAndCanBeDetached()
        {
            UITest.Run(app =>
            {
                var view = new View { Name = "layered", Width = 100, Height = 100 };
                Window.Default.DefaultLayer.Add(view);
                var a = new ColorVisual();
                var b = new ColorVisual();
                var c = new ColorVisual();
                var layer = view.Visuals().ShadowLayer;
                layer.Add(a);
                layer.Add(b);
                layer.Add(c);
                // The digits are the orders of a, b and c in that order.
                string Order() => $"{a.SiblingOrder}{b.SiblingOrder}{c.SiblingOrder}";
                Assert.Equal("012", Order());

                a.Raise();
                Assert.Equal("102", Order());
                c.LowerBelow(b);
                // c goes from 2 to directly below b (0). c becomes 0, b 1 and a 2, which reads as
                // 210.
                Assert.Equal("210", Order());
                b.RaiseAbove(a);
                Assert.Equal("120", Order());
                a.Lower();
                // a swaps with the one directly below it, c, so a is 0, b 2 and c 1.
                Assert.Equal("021", Order());
                c.RaiseToTop();
                b.LowerToBottom();
                // RaiseToTop gives a 0, b 1, c 2. LowerToBottom then gives b 0, a 1, c 2, which
                // reads as 102.
                Assert.Equal("102", Order());
                c.SiblingOrder = 0;
                // Setting c's order to 0 moves it to the bottom and shifts b to 1 and a to 2.
                Assert.Equal("210", Order());

                b.Detach();
                Assert.Equal(2, layer.Count);
                // Detaching b (2) leaves orders 1 and 0 for a and c, with no gap.
                Assert.Equal("1_0", $"{a.SiblingOrder}_{c.SiblingOrder}");
                // The negative lookahead checks that exactly two visual lines follow the view's
                // line.
                Assert.Matches("\"layered\" .*\n( +VisualObject .* order=0 .*\n)( +VisualObject .* order=1 .*\n)(?! +VisualObject)", Driver.Dump());
            });
        }
    }
}
