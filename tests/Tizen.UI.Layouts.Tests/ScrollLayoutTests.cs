/*
 * Drives a ScrollLayout that holds ten 100-high rows in a 400 x 400 viewport, through fed touches
 * and through ScrollTo. The tests check the scroll position, the content's offset, the order of
 * events, the scroll bar's geometry and fading, and snapping. NewScroll builds the layout and lets
 * it lay out; Drag feeds one touch gesture with frames between its steps.
 */
using Tizen.UI.Layouts;

namespace Tizen.UI.Tests
{
    public class ScrollLayoutTests
    {
        /// <summary>
        /// The content is 10 x 100 = 1000 high in a 400-high viewport, so the scroll position can
        /// reach 600. The caller gets the stack through items to read its offset.
        /// </summary>
        private static ScrollLayout NewScroll(out VStack items)
        {
            items = new VStack().FillHorizontal();
            for (int i = 0; i < 10; i++)
            {
                items.Add(new View { DesiredHeight = 100 }.FillHorizontal());
            }
            var scroll = new ScrollLayout { Width = 400, Height = 400, Content = items };
            Window.Default.DefaultLayer.Add(scroll);
            Driver.Wait(16);
            return scroll;
        }

        /// <summary>
        /// Feeds a touch at fromY, a touch at the midpoint and a touch at toY, all at x. A frame
        /// passes between steps, and 100 ms pass before the final touch at toY.
        /// </summary>
        private static void Drag(float x, float fromY, float toY)
        {
            Driver.FeedTouch(0, x, fromY);
            Driver.Wait(16);
            Driver.FeedTouch(2, x, (fromY + toY) / 2);
            Driver.Wait(16);
            Driver.FeedTouch(2, x, toY);
            Driver.Wait(100);
            Driver.FeedTouch(1, x, toY);
            Driver.Wait(16);
        }

        [Fact]
        public void AScrollLayoutScrollsItsContentByDragAndByScrollToAndRaisesItsEvents()
        {
            UITest.Run(app =>
            {
                var scroll = NewScroll(out var items);
                var events = new List<string>();
                scroll.DragStarted += (s, e) => events.Add("DragStarted");
                scroll.DragFinished += (s, e) => events.Add("DragFinished");
                scroll.ScrollStarted += (s, e) => events.Add("ScrollStarted");
                // Repeated Scrolling events collapse into one entry, so the expected list does not
                // depend on how many frames the scroll took.
                scroll.Scrolling += (s, e) => { if (events[^1] != "Scrolling") events.Add("Scrolling"); };
                scroll.ScrollFinished += (s, e) => events.Add("ScrollFinished " + e.ScrollPosition.Y);

                Assert.Equal(new Size(400, 1000), scroll.ScrollSize);
                // Dragging up from 300 to 150 moves 150, and the scroll ends at that distance.
                Drag(200, 300, 150);

                Assert.Equal(new Point(0, 150), scroll.ScrollPosition);
                // The content moves opposite to the scroll position.
                Assert.Equal(-150, items.Y);

                // The animated ScrollTo returns something that completes when the animation ends;
                // IsScrolling is true until then.
                var done = scroll.ScrollTo(500, true);
                Assert.True(scroll.IsScrolling);
                Driver.Wait(400);

                Assert.True(done.IsCompleted);
                Assert.Equal(new Point(0, 500), scroll.ScrollPosition);
                Assert.Equal(-500, items.CurrentPosition.Y);
                // The drag's scroll events fall between DragStarted and DragFinished, and its
                // scroll finishes at 150 before DragFinished. ScrollTo raises scroll events only,
                // with no drag events.
                Assert.Equal(new[] { "DragStarted", "ScrollStarted", "Scrolling", "ScrollFinished 150", "DragFinished", "ScrollStarted", "Scrolling", "ScrollFinished 500" }, events);
            });
        }

        [Fact]
        public void AScrollToWithoutAnimationAndADragLiftedInTheFrameOfItsLastMoveEndWhereTheyStart()
        {
            UITest.Run(app =>
            {
                var scroll = NewScroll(out var items);
                var events = new List<string>();
                scroll.ScrollStarted += (s, e) => events.Add("ScrollStarted " + e.ScrollPosition.Y);
                scroll.ScrollFinished += (s, e) => events.Add("ScrollFinished " + e.ScrollPosition.Y);

                // Without animation the jump happens at once: IsScrolling is false afterwards and
                // no scroll event is raised.
                scroll.ScrollTo(500, false);
                Driver.Wait(200);
                Assert.Equal((500f, -500f, false), (scroll.ScrollPosition.Y, items.Y, scroll.IsScrolling));
                Assert.Empty(events);

                Driver.FeedTouch(0, 200, 300);
                Driver.Wait(16);
                Driver.FeedTouch(2, 200, 250);
                Driver.Wait(16);
                Driver.FeedTouch(2, 200, 200);
                // The final touch comes in the same frame as the last move, with no wait in
                // between.
                Driver.FeedTouch(1, 200, 200);
                Driver.Wait(200);
                Assert.False(scroll.IsScrolling);
                // The drag of 300 - 200 = 100 starts at 500 and ends at 600, the largest position
                // this content allows.
                Assert.Equal(new[] { "ScrollStarted 500", "ScrollFinished 600" }, events);
            });
        }

        [Fact]
        public void TheScrollBarFollowsTheScrollAndFadesOutWhenAutoButNotWhenAlways()
        {
            UITest.Run(app =>
            {
                var scroll = NewScroll(out _);
                // The bar is the first child of the view group that the ScrollBar targets.
                var bar = ((ViewGroup)scroll.ScrollBar.Target)[0];

                // At the right edge; the viewport shows 400 of 1000, so the bar is 0.4 of the
                // 392 high track.
                Assert.Equal(new Point(388, 4), bar.ScreenPosition);
                // 0.4 x 392 = 156.8, shown as 157.
                Assert.Equal(new Size(8, 157), bar.Size());

                scroll.ScrollTo(300, false);
                Driver.Wait(16);
                // 300 of the 600 scrollable is halfway, so the bar sits halfway down its free
                // track: 4 + 235 / 2 = 121.5.
                Assert.Equal(4 + (392 - 157) / 2f, bar.Y);
                Assert.Equal(1, bar.Opacity);

                // With the default visibility, the bar has faded to 0 after 1400 ms without
                // scrolling.
                Driver.Wait(1400);
                Assert.Equal(0, bar.Opacity);

                // With Always, the same wait leaves the bar fully shown.
                scroll.VerticalScrollBarVisibility = ScrollBarVisibility.Always;
                Driver.Wait(1400);
                Assert.Equal(1, bar.Opacity);
            });
        }

        [Fact]
        public void SetSnapStopsTheScrollOnTheNearestItemUntilItIsSetToNone()
        {
            UITest.Run(app =>
            {
                // SetSnap returns the scroll layout, so the call chains.
                var scroll = NewScroll(out _).SetSnap(SnapPointsType.Mandatory, SnapPointsAlignment.Start);

                // A drag of 130 would end at 130; Mandatory with Start alignment moves it to the
                // nearest item start, 100.
                Drag(200, 300, 170);
                Driver.Wait(300);
                Assert.Equal(100, scroll.ScrollPosition.Y);

                // 460 lies between the item starts 400 and 500 and is nearer to 500.
                scroll.ScrollTo(460, true);
                Driver.Wait(400);
                Assert.Equal(500, scroll.ScrollPosition.Y);

                // With None the target is kept exactly.
                scroll.SetSnap(SnapPointsType.None, SnapPointsAlignment.Start);
                scroll.ScrollTo(230, true);
                Driver.Wait(400);
                Assert.Equal(230, scroll.ScrollPosition.Y);
            });
        }
    }
}
