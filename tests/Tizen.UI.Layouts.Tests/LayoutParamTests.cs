using Tizen.UI.Layouts;

namespace Tizen.UI.Tests
{
    public class LayoutParamTests
    {
        [Fact]
        public void MarginsMinimumAndMaximumSizesAndAlignmentAreHonoured()
        {
            UITest.Run(app =>
            {
                var a = new View { DesiredWidth = 100, DesiredHeight = 50 }.Margin(10, 5, 20, 15).EndHorizontal();
                var b = new View { DesiredWidth = 100, DesiredHeight = 50 }.MaximumWidth(60).MinimumHeight(80).CenterHorizontal();
                var wide = new View { DesiredWidth = 100, DesiredHeight = 10 }.MinimumWidth(1000);
                var stack = new VStack { Width = 400, Height = 400 };
                stack.Add(a);
                stack.Add(b);
                stack.Add(wide);
                Window.Default.DefaultLayer.Add(stack);

                Driver.Wait(16);

                // a takes 50 + 5 + 15 = 70 of the stack and sits at its end inside the margin.
                Assert.Equal(new Rect(280, 5, 100, 50), a.Bounds);
                Assert.Equal(new Rect(170, 70, 60, 80), b.Bounds);
                // The space the layout gives has the last word over a minimum.
                Assert.Equal(400, wide.Width);
            });
        }
    }
}
