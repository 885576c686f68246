/*
 * Lays out three children in a 900 by 100 AbsoluteLayout with a proportional position, fixed
 * bounds and fully proportional bounds, then checks the resulting Bounds. A proportional value
 * places the child within the space left over after its own size, so 0 is the start edge and 1 the
 * end edge.
 */
using Tizen.UI.Layouts;

namespace Tizen.UI.Tests
{
    public class AbsoluteLayoutTests
    {
        [Fact]
        public void AnAbsoluteLayoutPlacesChildrenByAbsoluteAndProportionalBounds()
        {
            UITest.Run(app =>
            {
                var layout = new AbsoluteLayout { Width = 900, Height = 100 };
                // The TaskBar's content: right-aligned, vertically centred, at its own size.
                var content = new View { DesiredWidth = 300, DesiredHeight = 60 }.LayoutBounds(1f, 0.5f).LayoutFlags(AbsoluteLayoutFlags.PositionProportional);
                var fixedOne = new View().LayoutBounds(10, 20, 50, 40);
                var half = new View().LayoutBounds(0.5f, 0, 0.5f, 1).LayoutFlags(AbsoluteLayoutFlags.All);
                layout.Add(content);
                layout.Add(fixedOne);
                layout.Add(half);
                Window.Default.DefaultLayer.Add(layout);

                Driver.Wait(16);

                // With PositionProportional, x is (900 - 300) * 1 = 600 and y is (100 - 60) * 0.5
                // = 20, keeping the desired size.
                Assert.Equal(new Rect(600, 20, 300, 60), content.Bounds);
                Assert.Equal(new Rect(10, 20, 50, 40), fixedOne.Bounds);
                // With All, the width is 0.5 * 900 = 450 and the height is 100, and x is (900 -
                // 450) * 0.5 = 225.
                Assert.Equal(new Rect(225, 0, 450, 100), half.Bounds);

                // The TaskBar snaps its content to the centre this way and reads the place at once.
                content.LayoutBounds(0.5f, 0.5f);
                // UpdateLayout applies the new bounds at once, so they can be read without waiting
                // for a frame; x becomes (900 - 300) * 0.5 = 300.
                layout.UpdateLayout();
                Assert.Equal(new Rect(300, 20, 300, 60), content.Bounds);
            });
        }
    }
}
