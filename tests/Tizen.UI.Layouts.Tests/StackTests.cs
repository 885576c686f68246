/*
 * Adds views to HStack and VStack layouts and checks their bounds after a frame. The HStack test
 * covers padding, spacing and End item alignment, and a padding change after layout. The VStack
 * test shares leftover height among expanded children by weight, and checks again after one child
 * gets a maximum height.
 */
using Tizen.UI.Layouts;

namespace Tizen.UI.Tests
{
    public class StackTests
    {
        [Fact]
        public void AnHStackPlacesItsChildrenInOrderWithPaddingSpacingAndItemAlignment()
        {
            UITest.Run(app =>
            {
                var a = new View { DesiredWidth = 100, DesiredHeight = 50 };
                var b = new View { DesiredWidth = 80, DesiredHeight = 30 };
                // ItemAlignment End shifts the whole run of children along the stack's axis. On
                // the cross axis the children stay at the top padding.
                var stack = new HStack { Width = 400, Height = 100, Padding = new Thickness(10), Spacing = 5, ItemAlignment = LayoutAlignment.End };
                stack.Add(a);
                stack.Add(b);
                Window.Default.DefaultLayer.Add(stack);

                Driver.Wait(16);

                // Content is 10 + 100 + 5 + 80 + 10 = 205 wide; End moves it by 400 - 205.
                Assert.Equal(new Rect(205, 10, 100, 50), a.Bounds);
                // b follows a after one spacing: 205 + 100 + 5 = 310.
                Assert.Equal(new Rect(310, 10, 80, 30), b.Bounds);

                // A new padding on the laid-out stack moves its children: 400 - 225 + 20.
                stack.Padding = new Thickness(20);
                Driver.Wait(16);
                Assert.Equal(new Rect(195, 20, 100, 50), a.Bounds);
            });
        }

        [Fact]
        public void VStackChildrenExpandIntoTheLeftoverHeightByRatioWithinTheirMaximum()
        {
            UITest.Run(app =>
            {
                var top = new View { DesiredWidth = 50, DesiredHeight = 100 };
                // Expand without an argument gets one share against three's three shares.
                var one = new View().Expand().Fill();
                var three = new View().Expand(3).Fill();
                var bottom = new View { DesiredWidth = 50, DesiredHeight = 50 };
                var stack = new VStack { Width = 200, Height = 400, Spacing = 10 };
                foreach (var child in new[] { top, one, three, bottom })
                {
                    stack.Add(child);
                }
                Window.Default.DefaultLayer.Add(stack);

                Driver.Wait(16);

                // 400 - 100 - 50 - 3 * 10 = 220 left over, shared 1 : 3.
                Assert.Equal(new Rect(0, 110, 200, 55), one.Bounds);
                // three gets 165, placed at 110 + 55 + 10 = 175.
                Assert.Equal(new Rect(0, 175, 200, 165), three.Bounds);
                // bottom follows at 175 + 165 + 10 = 350.
                Assert.Equal(350, bottom.Y);

                // A share beyond a maximum is cut to it, and the rest goes to the others.
                one.MaximumHeight(30);
                Driver.Wait(16);

                Assert.Equal(30, one.Height);
                // one gets 30, so three gets 220 - 30 = 190, placed at 100 + 10 + 30 + 10 = 150.
                // bottom stays at 350.
                Assert.Equal(new Rect(0, 150, 200, 190), three.Bounds);
                Assert.Equal(350, bottom.Y);
            });
        }
    }
}
