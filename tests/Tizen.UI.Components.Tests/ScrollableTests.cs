/*
 * Scrolls a list of ten 100 high items in a 400 high Scrollable, first by a fed drag and then by
 * ScrollTo, under two snap settings. Event handlers write one ordered log, so the final string
 * fixes the order of drag, scroll and snap events. The ScrollFinished entries also record the
 * position each scroll ends at.
 */
namespace Tizen.UI.Components.Tests
{
    public class ScrollableTests
    {
        /// <summary>
        /// Feeds four touches along one vertical line: at fromY, at the midpoint, and twice at toY.
        /// Each touch is followed by a wait, and the pause before the last touch is the longest at
        /// 100 ms.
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
        public void DragAndScrollToScrollTheContentAndSnapOntoItems()
        {
            UITest.Run(app =>
            {
                var items = new VStack().FillHorizontal();
                for (int i = 0; i < 10; i++)
                {
                    items.Add(new View { DesiredHeight = 100 }.FillHorizontal());
                }
                var scroll = new Scrollable { Width = 400, Height = 400, Content = items }.SetSnap(SnapPointsType.Mandatory, SnapPointsAlignment.Start);
                Window.Default.DefaultLayer.Add(scroll);
                Driver.Wait(16);
                var events = new List<string>();
                scroll.DragStarted += (s, e) => events.Add("DragStarted");
                scroll.DragFinished += (s, e) => events.Add("DragFinished");
                scroll.ScrollStarted += (s, e) => events.Add("ScrollStarted");
                // A Scrolling entry is added only when the previous entry is something else, so a
                // run of Scrolling events shows up once in the log.
                scroll.Scrolling += (s, e) => { if (events[^1] != "Scrolling") events.Add("Scrolling"); };
                scroll.ScrollFinished += (s, e) => events.Add("ScrollFinished " + e.ScrollPosition.Y);

                // 130 down from the first item: the drag lands between items 1 and 2, the snap settles on item 1.
                Drag(200, 300, 170);
                Driver.Wait(300);
                Assert.Equal(new Point(0, 100), scroll.ScrollPosition);
                // The content moves opposite to the scroll position, so a scroll of 100 puts the
                // stack at -100.
                Assert.Equal(-100, items.CurrentPosition.Y);

                // Mandatory steers gestures only: a later ScrollTo goes where it is told.
                var done = scroll.ScrollTo(460, true);
                Driver.Wait(400);
                Assert.True(done.IsCompleted);
                Assert.Equal(460, scroll.ScrollPosition.Y);
                // The drag ends its own scroll at 130 and starts the snap scroll before
                // DragFinished, and the snap then finishes at 100.
                Assert.Equal("DragStarted,ScrollStarted,Scrolling,ScrollFinished 130,ScrollStarted,DragFinished,Scrolling,ScrollFinished 100,ScrollStarted,Scrolling,ScrollFinished 460", string.Join(",", events));

                // Optional Center lines up the centre of the item nearest to the view port's centre (440 -> item 4 at 450).
                scroll.SetSnap(SnapPointsType.Optional, SnapPointsAlignment.Center);
                // Here the Optional setting does move a ScrollTo: the view port's centre is 240 +
                // 200 = 440, and the item centre nearest to it is 450.
                scroll.ScrollTo(240, true);
                Driver.Wait(400);
                // Aligning 450 with the centre gives 450 - 200 = 250.
                Assert.Equal(250, scroll.ScrollPosition.Y);
            });
        }
    }
}
