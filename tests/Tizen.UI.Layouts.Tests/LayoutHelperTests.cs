using Tizen.UI.Layouts;

namespace Tizen.UI.Tests
{
    public class LayoutHelperTests
    {
        [Fact]
        public void AContentViewLaysOutItsBodyThroughItsLayoutHelper()
        {
            UITest.Run(app =>
            {
                var body = new View().Margin(10);
                var content = new ContentView { Width = 300, Height = 200, Body = body };
                Window.Default.DefaultLayer.Add(content);
                Driver.Wait(16);
                Assert.Equal(new Rect(10, 10, 280, 180), body.Bounds);

                // A change of the body lays the view out again on the next frame.
                body.Margin(20);
                Driver.Wait(16);
                Assert.Equal(new Rect(20, 20, 260, 160), body.Bounds);

                // Inside a layout it is as large as its body measures.
                var sized = new ContentView { Body = new View { DesiredWidth = 120, DesiredHeight = 30 }.Margin(5) };
                var stack = new VStack { Width = 400, Height = 400 };
                stack.Add(sized);
                Window.Default.DefaultLayer.Add(stack);
                Driver.Wait(16);
                Assert.Equal(new Size(130, 40), sized.Size());
                Assert.Equal(new Rect(5, 5, 120, 30), sized.Body.Bounds);
            });
        }
    }
}
