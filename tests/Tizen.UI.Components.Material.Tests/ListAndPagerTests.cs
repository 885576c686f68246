/*
 * Tests list, grid, pager and scroll views by feeding synthetic touches and waits through Driver,
 * then reading positions, opacities and current pages. Drag feeds touch state 0 first, then 2 for
 * each move, then 1 for the release. Each test adds its views to the default layer and waits a few
 * frames before its first check, so layout has run. Each Item is 100 high, so in a 400-high view
 * port a 200-pixel drag moves the content by two items.
 */
using Tizen.UI.Components.Material;
using Tizen.UI.Components.Recycler;
using Tizen.UI.Constraints;

namespace Tizen.UI.Components.Material.Tests
{
    public class ListAndPagerTests
    {
        /// <summary>
        /// A bindable row, 100 high and stretched to the parent's width; the tests use its
        /// BindingContext to identify which source value a realized view shows.
        /// </summary>
        private class Item : View, IBindableView
        {
            public Item()
            {
                DesiredHeight = 100;
                this.FillHorizontal();
            }

            public object BindingContext { get; set; }
        }

        /// <summary>
        /// Subclass that only exposes the protected RecyclerView and ScrollBar to the assertions.
        /// </summary>
        private class List : ListView
        {
            public RecyclerView Recycler => RecyclerView;

            public IScrollBar Bar => ScrollBar;

            /// <summary>The value of the first item wholly in the view port.</summary>
            public object Top => Recycler.GetRealized(Recycler.FirstCompletelyVisibleItemPosition()) is Item item ? item.BindingContext : null;
        }

        private class GoToTopScrollView : ScrollView
        {
            protected override IScrollBar CreateScrollBar() => new GoToTopScrollBar();
        }

        /// <summary>
        /// Same exposure trick for GridView, so the tests can query realized cells and their
        /// bounds.
        /// </summary>
        private class Grid : GridView
        {
            public RecyclerView Recycler => RecyclerView;
        }

        /// <summary>
        /// Drags in steps of 20, then rests before lifting (no fling); a flick lifts at once, a step
        /// further on.
        /// </summary>
        private static void Drag(float fromX, float fromY, float toX, float toY, bool flick = false)
        {
            Driver.FeedTouch(0, fromX, fromY);
            // The step count is the longer axis distance divided by 20, truncated. For example,
            // 300 to 100 gives 10 moves of 20 each; 100 to 250 gives 150 / 20 = 7. Below 20 pixels
            // there are no moves, and the loop never divides by zero.
            int steps = (int)(MathF.Max(MathF.Abs(toX - fromX), MathF.Abs(toY - fromY)) / 20);
            // A flick stops one move short. With 7 steps, the last move lands at 100 + 150 * 6 / 7
            // ≈ 228.6, and the release then jumps to 250 after only 16 ms, leaving the velocity
            // high.
            for (int i = 1; i <= steps - (flick ? 1 : 0); i++)
            {
                Driver.Wait(16);
                Driver.FeedTouch(2, fromX + (toX - fromX) * i / steps, fromY + (toY - fromY) * i / steps);
            }
            // The 200 ms rest lets the velocity decay so the release does not count as a fling.
            Driver.Wait(flick ? 16 : 200);
            Driver.FeedTouch(1, toX, toY);
            Driver.Wait(16);
        }

        /// <summary>Runs the loop until the task ends: scrolls also wait on real-time delays.</summary>
        private static void WaitFor(Task task)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // The 5 s real-time cap keeps a stuck scroll from hanging the run. A timed-out or
            // faulted task then fails the assertion below.
            while (!task.IsCompleted && clock.ElapsedMilliseconds < 5000)
            {
                Driver.Wait(16);
            }
            Assert.True(task.IsCompletedSuccessfully);
        }

        [Fact]
        public void AListViewShowsItsItemsScrollsToOneAndGoesBackToTheTop()
        {
            MaterialTest.Run(app =>
            {
                // 100 items of height 100 give 10000 pixels of content in a 400-pixel view port.
                var list = new List { Width = 400, Height = 400, ItemTemplate = new ViewTemplate(typeof(Item)), ItemsSource = Enumerable.Range(0, 100).ToList() };
                var bar = new GoToTopScrollBar();
                list.SetScrollBar(bar);
                Window.Default.DefaultLayer.Add(list);
                Driver.Wait(50);
                Assert.Equal(0, list.Top);

                Drag(200, 300, 200, 100);
                Driver.Wait(300);
                // Dragging up by 200 scrolls two item heights, so item 2 is now the first fully
                // visible item.
                Assert.Equal(2, list.Top);
                var button = bar.FloatingActionButton;
                Assert.Equal(1, button.Opacity);
                // Taps the centre of the floating action button, computed from its screen position
                // plus half its size.
                Driver.Tap(button.ScreenPosition.X + button.Width / 2, button.ScreenPosition.Y + button.Height / 2);
                Driver.Wait(1000);
                Assert.Equal(0, list.Top);
                // Back at the top, the go-to-top button has faded out again.
                Assert.Equal(0, button.Opacity);

                WaitFor(list.ScrollTo(50, ScrollToPosition.Start, false));
                Assert.Equal(50, list.Top);

                // A shown scroll bar is the material one; its thumb follows the scroll.
                var other = new List { X = 500, Width = 400, Height = 400, ScrollBarVisibility = ScrollBarVisibility.Always, ItemTemplate = new ViewTemplate(typeof(Item)), ItemsSource = Enumerable.Range(0, 10).ToList() };
                Window.Default.DefaultLayer.Add(other);
                Driver.Wait(50);
                // The thumb is the first child of the scroll bar's Target view.
                var thumb = ((ViewGroup)Assert.IsType<ScrollBar>(other.Bar).Target)[0];
                float y = thumb.Y;
                Drag(700, 300, 700, 100);
                Driver.Wait(300);
                Assert.True(thumb.Y > y);
            });
        }

        [Fact]
        public void AListViewGroupedAfterItsTemplateIsSetShowsTheItemsOfTheGroups()
        {
            MaterialTest.Run(app =>
            {
                // IsGrouped is set after ItemTemplate in the initializer; the first fully visible
                // item must be 1, the first member of the first group.
                var list = new List { Width = 400, Height = 400, ItemTemplate = new ViewTemplate(typeof(Item)), IsGrouped = true, ItemsSource = new List<List<int>> { new() { 1, 2 }, new() { 3, 4 } } };
                Window.Default.DefaultLayer.Add(list);
                Driver.Wait(50);
                Assert.Equal(1, list.Top);
            });
        }

        [Fact]
        public void LoopingListsAndGridsGoOnPastTheirEndsWithoutAJump()
        {
            MaterialTest.Run(app =>
            {
                var list = new List { Width = 400, Height = 400, IsLooping = true, ItemTemplate = new ViewTemplate(typeof(Item)), ItemsSource = Enumerable.Range(0, 10).ToList() };
                // 300 wide with SpanCount 3 makes each cell 100 by 100. Position 4 is row 4 / 3 =
                // 1, column 4 % 3 = 1, hence Rect(100, 100, 100, 100).
                var grid = new Grid { X = 500, Width = 300, Height = 400, SpanCount = 3, IsLooping = true, ItemTemplate = new ViewTemplate(typeof(Item)), ItemsSource = Enumerable.Range(0, 30).ToList() };
                Window.Default.DefaultLayer.Add(list);
                Window.Default.DefaultLayer.Add(grid);
                Driver.Wait(50);
                Assert.Equal(new Rect(100, 100, 100, 100), grid.Recycler.GetRealized(4).Bounds);

                // A drag ends in the second copy of the items, where they stand as they stood.
                Drag(200, 300, 200, 100);
                Driver.Wait(300);
                Assert.Equal(2, list.Top);
                // Position 12 with value 2 is 10 + 2: the list scrolled into its second copy of
                // the ten items, and the value shown is unchanged.
                Assert.Equal(12, list.Recycler.FirstCompletelyVisibleItemPosition());
                Drag(650, 300, 650, 100);
                Driver.Wait(300);
                var first = grid.Recycler.GetRealized(grid.Recycler.FirstCompletelyVisibleItemPosition());
                // Position 36 is 30 + 6, the second copy of the 30 grid items, and it still shows
                // value 6. Checking both catches a loop that lands on the wrong copy.
                Assert.Equal((36, 6), (first.HolderPosition(), ((Item)first).BindingContext));
                Assert.Equal(20, first.Bounds.Y - grid.Recycler.ViewPort.Y);

                // Back past the first item: the last one shows above it.
                Drag(200, 100, 200, 300);
                // Two downward drags of 200 scroll back past item 0 of the second copy.
                Drag(200, 100, 200, 300);
                Driver.Wait(300);
                Assert.Equal(9, list.Top);
                // Position 19 holds value 9: the last item, found in the second copy, sits
                // directly above the first.
                Assert.Equal(19, list.Recycler.FirstCompletelyVisibleItemPosition());
            });
        }

        private class Dots : IPageIndicator
        {
            /// <summary>
            /// Starts at -1, so the later checks show the pager actually set it rather than keeping
            /// a default.
            /// </summary>
            public int CurrentPage { get; set; } = -1;
            public int PageCount { get; private set; }
            public PageAdapter PageAdapter { get; set; }
            /// <summary>
            /// PageCount just counts AddPage and RemovePage calls, so the test sees how many times
            /// the pager told the indicator.
            /// </summary>
            public void AddPage(int pageIndex) => PageCount++;
            public void RemovePage(int pageIndex) => PageCount--;
        }

        [Fact]
        public void APageScrollerShowsAndSnapsToPagesAndTellsItsIndicator()
        {
            MaterialTest.Run(app =>
            {
                var pager = new PageScroller { Width = 400, Height = 400 };
                // Four pages, each exactly the pager's 400 by 400, so a page that is showing has
                // screen X 0.
                var pages = Enumerable.Range(0, 4).Select(i => new View { DesiredWidth = 400, DesiredHeight = 400 }).ToList();
                pages.ForEach(pager.Add);
                var dots = new Dots();
                pager.PageAdapter = new PageAdapter { PageIndicator = dots };
                Window.Default.DefaultLayer.Add(pager);
                Driver.Wait(50);
                // After layout the indicator has been told of all four pages, and both the pager
                // and the indicator are on page 0.
                Assert.Equal((4, 0, 0), (dots.PageCount, pager.CurrentPage, dots.CurrentPage));

                void Shows(int page)
                {
                    Assert.Equal(0, pages[page].ScreenPosition.X);
                    Assert.Equal((page, page), (pager.CurrentPage, dots.CurrentPage));
                }

                pager.ShowPage(2, false);
                Shows(2);

                // A slow drag past half a page settles on the next page; a flick moves one page.
                Drag(300, 200, 50, 200);
                Driver.Wait(600);
                Shows(3);
                // Only 150 to the right, less than half a page, but flicked, so it still goes back
                // one page.
                Drag(100, 200, 250, 200, flick: true);
                Driver.Wait(1000);
                Shows(2);

                WaitFor(pager.ShowPage(0, true));
                Shows(0);
                // Removing a page must reach the indicator as well, lowering its count from 4 to
                // 3.
                pager.RemoveAt(3);
                Assert.Equal(3, dots.PageCount);
            });
        }

        [Fact]
        public void APageShownWithoutAnimationAfterADragIsTheCurrentPage()
        {
            MaterialTest.Run(app =>
            {
                var pager = new PageScroller { Width = 400, Height = 400 };
                var pages = Enumerable.Range(0, 4).Select(i => new View { DesiredWidth = 400, DesiredHeight = 400 }).ToList();
                pages.ForEach(pager.Add);
                Window.Default.DefaultLayer.Add(pager);
                Driver.Wait(50);
                // This drag ends the pager on page 1; the next check shows that an unanimated jump
                // right after it is not undone by the settling drag.
                Drag(300, 200, 50, 200);
                Driver.Wait(600);
                Assert.Equal(1, pager.CurrentPage);

                pager.ShowPage(2, false);
                Driver.Wait(200);
                // The scrolling flag must be off too, so no leftover snap can pull the pager away
                // from page 2.
                Assert.Equal((0f, 2, false), (pages[2].ScreenPosition.X, pager.CurrentPage, pager.IsScrolling));
            });
        }

        [Fact]
        public void AScrollViewBouncesBackFromItsEdgeWithTheMaterialScrollBar()
        {
            MaterialTest.Run(app =>
            {
                // Ten 100-high rows make 1000 pixels of content, more than the 400-pixel view
                // port.
                var items = new VStack().FillHorizontal();
                for (int i = 0; i < 10; i++)
                {
                    items.Add(new View { DesiredHeight = 100 }.FillHorizontal());
                }
                var scroll = new ScrollView { Width = 400, Height = 400, Content = items };
                Window.Default.DefaultLayer.Add(scroll);
                Driver.Wait(50);
                Assert.IsType<ScrollBar>(scroll.ScrollBar);

                // A pull of 200 at the top, half the view port, moves the content 0.3 x 400 x 0.5;
                // it springs back on release.
                Driver.FeedTouch(0, 200, 100);
                // Ten moves of 20, from y = 100 to y = 300, make the 200-pixel pull described
                // above.
                for (int y = 120; y <= 300; y += 20)
                {
                    Driver.Wait(16);
                    Driver.FeedTouch(2, 200, y);
                }
                // The range 59 to 61 allows for rounding around the expected 60.
                Assert.InRange(items.Y, 59, 61);
                Driver.FeedTouch(1, 200, 300);
                Driver.Wait(500);
                Assert.Equal(0, items.Y);

                // A go-to-top bar made by CreateScrollBar scrolls its view back to the top.
                var other = new GoToTopScrollView { X = 500, Width = 400, Height = 400, Content = new VStack { Children = { new View { Width = 400, DesiredHeight = 1000 } } } };
                Window.Default.DefaultLayer.Add(other);
                Driver.Wait(50);
                other.ScrollTo(300, false);
                Driver.Wait(50);
                var button = ((GoToTopScrollBar)other.ScrollBar).FloatingActionButton;
                Driver.Tap(button.ScreenPosition.X + button.Width / 2, button.ScreenPosition.Y + button.Height / 2);
                Driver.Wait(1000);
                Assert.Equal(0, other.ScrollPosition.Y);
            });
        }
    }
}
