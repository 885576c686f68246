/*
 * Scrolls a 400 by 400 Scrollable over ten 100 high items, 1000 in all, and reads the thumb of its
 * default scroll bar. The thumb's size follows the share of content in view, its place follows the
 * scroll position, and its opacity follows the visibility setting and the time since the last
 * scroll.
 */
namespace Tizen.UI.Components.Tests
{
    public class ScrollBarBaseTests
    {
        [Fact]
        public void TheBarShowsFollowsTheScrollAndFadesAsItsVisibilitySays()
        {
            UITest.Run(app =>
            {
                var items = new VStack().FillHorizontal();
                for (int i = 0; i < 10; i++)
                {
                    items.Add(new View { DesiredHeight = 100 }.FillHorizontal());
                }
                var scroll = new Scrollable { Width = 400, Height = 400, Content = items };
                Window.Default.DefaultLayer.Add(scroll);
                Driver.Wait(16);
                Assert.IsType<ScrollBarBase>(scroll.ScrollBar);
                // The thumb is the first child of the bar's target view, and its position, size
                // and opacity are what the assertions below read.
                var bar = ((ViewGroup)scroll.ScrollBar.Target)[0];

                // At the right edge, 0.4 of the 392 high track: the view port shows 400 of 1000.
                Assert.Equal(new Point(388, 4), bar.ScreenPosition);
                // 0.4 of 392 is 156.8, which shows up here as 157.
                Assert.Equal(new Size(8, 157), bar.Size());

                scroll.ScrollTo(300, false);
                Driver.Wait(150);
                // 300 is half of the 600 the content can move (1000 - 400), so the thumb sits
                // halfway along the 235 free track: 4 + 117.5 = 121.5.
                Assert.Equal(4 + (392 - 157) / 2f, bar.Y);
                Assert.Equal(1, bar.Opacity);
                // Before a visibility is set, the thumb shows right after scrolling and has faded
                // out once the further 1400 ms have passed.
                Driver.Wait(1400);
                Assert.Equal(0, bar.Opacity);

                scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Always;
                Driver.Wait(1400);
                Assert.Equal(1, bar.Opacity);

                scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                // Hidden disposes the thumb at once, with no wait for a frame.
                Assert.True(bar.IsDisposed);
            });
        }
    }
}
