/*
 * Changes a child's desired size after a first layout and checks when the change shows.
 * UpdateLayout applies it at once, with no frame needed. A change inside a nested HStack is laid
 * out on the next frame even when the row keeps its size, and a change of the row's own height
 * reaches the outer stack.
 */
using Tizen.UI.Layouts;

namespace Tizen.UI.Tests
{
    public class UpdateLayoutTests
    {
        [Fact]
        public void UpdateLayoutLaysOutAgainAtOnceAfterAChange()
        {
            UITest.Run(app =>
            {
                var a = new View { DesiredWidth = 100, DesiredHeight = 50 };
                var b = new View { DesiredWidth = 100, DesiredHeight = 50 };
                var stack = new VStack { Width = 400, Height = 400 };
                stack.Add(a);
                stack.Add(b);
                Window.Default.DefaultLayer.Add(stack);
                Driver.Wait(16);

                a.DesiredHeight = 120;
                // The asserts follow this call directly, with no Driver.Wait, so the layout has
                // run synchronously.
                stack.UpdateLayout();

                Assert.Equal(120, a.Height);
                // With no spacing, b follows a's new height.
                Assert.Equal(120, b.Y);
            });
        }

        [Fact]
        public void AChangeInsideANestedLayoutIsLaidOutOnTheNextFrameEvenWhenItsSizeStays()
        {
            UITest.Run(app =>
            {
                var first = new View { DesiredWidth = 30, DesiredHeight = 30 };
                var second = new View { DesiredWidth = 30, DesiredHeight = 30 };
                var row = new HStack().FillHorizontal();
                row.Add(first);
                row.Add(second);
                var below = new View { DesiredWidth = 100, DesiredHeight = 50 };
                var stack = new VStack { Width = 400, Height = 400 };
                stack.Add(row);
                stack.Add(below);
                Window.Default.DefaultLayer.Add(stack);
                Driver.Wait(16);

                // The row stays 400 wide, yet lays out its children again.
                first.DesiredWidth = 60;
                Driver.Wait(16);
                Assert.Equal(new Rect(0, 0, 400, 30), row.Bounds);
                // With no spacing, second starts right after first's new 60.
                Assert.Equal(60, second.X);

                // A change of the row's own size goes up to the root.
                first.DesiredHeight = 80;
                Driver.Wait(16);
                Assert.Equal(80, row.Height);
                // below follows the row's new 80 height.
                Assert.Equal(80, below.Y);
            });
        }
    }
}
