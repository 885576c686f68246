using System.Collections.ObjectModel;
using Tizen.UI.Components.Recycler;

namespace Tizen.UI.Components.Tests
{
    public class RecyclerViewTests
    {
        private class Item : View
        {
            /// <summary>
            /// A static count shared across tests; the test that reads it resets it first.
            /// </summary>
            public static int Made;

            public Item()
            {
                Made++;
                DesiredHeight = 100;
                // Filling the width makes an item as wide as the list, so Inset narrows it to 360
                // in a 400-wide list.
                this.FillHorizontal();
            }
        }

        private class Column : View
        {
            public Column()
            {
                DesiredWidth = 100;
                DesiredHeight = 100;
            }
        }

        private class Line : View
        {
            public Line()
            {
                DesiredHeight = 2;
                this.FillHorizontal();
            }
        }

        /// <summary>Insets the items (not the dividers) by 20 at the sides and 10 above.</summary>
        private class Inset : IItemDecoration
        {
            public Thickness GetItemOffsets(View view, int position, RecyclerView parent) => view is Item ? new Thickness(20, 10, 20, 0) : Thickness.Zero;
        }

        private class Header : View
        {
            public Header()
            {
                DesiredHeight = 50;
                this.FillHorizontal();
            }
        }

        /// <summary>
        /// Group g holds children consecutive ints from g × 100. For example, Groups(5, 4) gives
        /// [0..3], [100..103] and so on.
        /// </summary>
        private static List<List<int>> Groups(int groups, int children) => Enumerable.Range(0, groups).Select(g => Enumerable.Range(g * 100, children).ToList()).ToList();

        /// <summary>Drags up by 340 in steps of 20, then rests before lifting (no fling).</summary>
        private static void DragUp(float x)
        {
            Driver.FeedTouch(0, x, 380);
            // 17 moves of 20, each one frame after the last, from 360 up to 40.
            for (int y = 360; y >= 40; y -= 20)
            {
                Driver.Wait(16);
                Driver.FeedTouch(2, x, y);
            }
            Driver.Wait(200);
            Driver.FeedTouch(1, x, 40);
            Driver.Wait(16);
        }

        /// <summary>
        /// Runs the loop until the task ends: ScrollTo also waits on real-time delays.
        /// </summary>
        private static void WaitFor(Task task)
        {
            // Real time caps the wait at 5 seconds, so a task that never ends fails the assertion
            // instead of hanging the test.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!task.IsCompleted && clock.ElapsedMilliseconds < 5000)
            {
                Driver.Wait(16);
            }
            // This also fails when the task faulted or was canceled, not only when it timed out.
            Assert.True(task.IsCompletedSuccessfully);
        }

        [Fact]
        public void ALinearListRealisesOnlyWhatItShowsRecyclesWhileScrollingAndPlacesDividersAndDecorations()
        {
            UITest.Run(app =>
            {
                // Reset because the count is static and other tests construct Item too.
                Item.Made = 0;
                var rv = new RecyclerView { Width = 400, Height = 400, LayoutManager = new LinearLayoutManager() };
                rv.Adapter = new ItemTemplateAdapter
                {
                    ItemTemplate = new ViewTemplate(typeof(Item)),
                    DividerTemplate = new ViewTemplate(typeof(Line)),
                    HasDivider = true,
                    ItemsSource = Enumerable.Range(0, 50).ToList(),
                };
                rv.ItemDecorations.Add(new Inset());
                Window.Default.DefaultLayer.Add(rv);
                Driver.Wait(16);

                // The view port and 300 beyond: positions 0..12, items and dividers alternating.
                Assert.Equal(Enumerable.Range(0, 13), rv.InnerScroller.Children.Select(c => c.HolderPosition()));
                // Each item and divider pair takes 112: a 10 inset, a 100 item and a 2 divider.
                // Item 12 therefore starts at 6 × 112 + 10 = 682, inside 400 + 300 = 700, while
                // divider 13 would start at 782. Seven of the thirteen positions, the even ones,
                // are items.
                Assert.Equal(7, Item.Made);
                // Inset gives 20 at each side and 10 above: X 20, Y 10, width 400 − 40 = 360.
                Assert.Equal(new Rect(20, 10, 360, 100), rv.GetRealized(0).Bounds);
                // A divider takes no inset: full width, right under item 0 at 110.
                Assert.Equal(new Rect(0, 110, 400, 2), rv.GetRealized(1).Bounds);
                // Item 2 starts after the divider at 112, plus its own 10 inset, at 122.
                Assert.Equal(new Rect(20, 122, 360, 100), rv.GetRealized(2).Bounds);

                // Position 12 (682..782) is below the view port: its end is lined up with the view port's.
                rv.ScrollTo(12, ScrollToPosition.MakeVisible, false);
                // The scroll aligns item 12's end: 782 − 400 = 382.
                Assert.Equal(382, rv.ScrollPosition.Y);

                DragUp(200);
                DragUp(200);
                // Each DragUp moves the content 320, as the sticky-header test also shows from 0.
                // Two drags give 382 + 2 × 320 = 1022.
                Assert.Equal(1022, rv.ScrollPosition.Y);
                // Positions before 10 have been released from the inner scroller.
                Assert.Equal(10, rv.FirstRealizedPosition());
                // Only four more item views were built for the items that came into view, so the
                // rest reused released ones.
                Assert.Equal(11, Item.Made);

                // The animated ScrollTo returns a task that ends once the position is reached.
                WaitFor(rv.ScrollTo(80));
                Assert.True(rv.ViewPort.Contains(rv.GetRealized(80).Bounds));
                // The message prints the count if too few views were reused.
                Assert.True(Item.Made < 30, $"{Item.Made} item views made for 40 items passed");
            });
        }

        [Fact]
        public void AHorizontalListScrolledToItsEndScrollsBackWhenItsLastItemsAreRemoved()
        {
            UITest.Run(app =>
            {
                var items = new ObservableCollection<int>(Enumerable.Range(0, 20));
                var rv = new RecyclerView { Width = 400, Height = 100, LayoutManager = new LinearLayoutManager { IsHorizontal = true } };
                rv.Adapter = new ItemTemplateAdapter { ItemTemplate = new ViewTemplate(typeof(Column)), ItemsSource = items };
                Window.Default.DefaultLayer.Add(rv);
                Driver.Wait(16);
                for (int i = 0; i < 16; i++)
                {
                    rv.ScrollBy(100, 0, false);
                    Driver.Wait(16);
                }
                // Twenty 100-wide columns make 2000 of content. In a 400-wide list the end is at
                // 1600, reached by the sixteen steps of 100.
                Assert.Equal(1600, rv.ScrollPosition.X);

                items.RemoveAt(19);
                items.RemoveAt(18);
                Driver.Wait(16);
                // With 18 columns the content is 1800, so the scroll pulls back to its new end at
                // 1400.
                Assert.Equal((1400f, 0f), (rv.ScrollPosition.X, rv.ScrollPosition.Y));
            });
        }

        [Fact]
        public void AnAdapterFollowsOnlyItsCurrentItemsSource()
        {
            // Needs no UI loop, since it only counts the adapter's CollectionChanged events.
            var items = new ObservableCollection<int> { 1, 2, 3 };
            var adapter = new ItemTemplateAdapter { ItemsSource = items };
            var changes = 0;
            adapter.CollectionChanged += (s, e) => changes++;
            adapter.ItemsSource = items;
            items.Add(4);
            adapter.ItemsSource = new List<int>();
            items.Add(5);
            // The count of two covers the changes while items is the source. The Add(5) made after
            // the switch must not add to it.
            Assert.Equal(2, changes);

            adapter.ItemsSource = items;
            adapter.ItemsSource = null;
            // A null source gives zero items.
            Assert.Equal(0, adapter.ItemCount);
        }

        [Fact]
        public void GroupHeadersStickAtTheTopUntilTheNextOnePushesThemOut()
        {
            UITest.Run(app =>
            {
                var rv = new RecyclerView { Width = 400, Height = 400, LayoutManager = new LinearLayoutManager(), HasSticky = true };
                rv.Adapter = new GroupItemTemplateAdapter
                {
                    ItemTemplate = new ViewTemplate(typeof(Item)),
                    GroupHeaderTemplate = new ViewTemplate(typeof(Header)),
                    GroupBodyTemplate = new ViewTemplate(typeof(View)),
                    IsStickyHeader = true,
                    ItemsSource = Groups(5, 4),
                };
                Window.Default.DefaultLayer.Add(rv);
                Driver.Wait(16);
                (int, float) Stuck() => rv.Children.OfType<Header>().Where(h => h.IsVisible).Select(h => (h.HolderPosition(), h.Y)).Single();

                // Group 0: header at 0, children 1..4 at 50..450 under its body; group 1's header at 450.
                Assert.Equal(new Rect(0, 450, 400, 50), rv.GetRealized(5).Bounds);
                // Group 0 is header 0 plus four 100-high items at 50..450, so header 5 starts at
                // 450. Its body spans those children.
                Assert.Equal(new Rect(0, 50, 400, 400), rv.InnerScroller.RecycleBody.Single(b => b.GroupInfo().Position == 0).Bounds);
                // Stuck returns the one visible header's position and Y. Single fails if none or
                // several are visible.
                Assert.Equal((0, 0f), Stuck());

                DragUp(200);
                // One drag scrolls 320, and group 0's header stays stuck at 0.
                Assert.Equal(320, rv.ScrollPosition.Y);
                Assert.Equal((0, 0f), Stuck());

                rv.ScrollBy(0, 100, false);
                // At 420, group 1's header is on screen at 450 − 420 = 30. The 50-high stuck
                // header is pushed up to 30 − 50 = −20.
                Assert.Equal((0, -20f), Stuck());

                DragUp(200);
                // 420 + 320 = 740 moves group 1's header past the top, so it becomes the stuck
                // header at 0.
                Assert.Equal(740, rv.ScrollPosition.Y);
                Assert.Equal((5, 0f), Stuck());
            });
        }

        [Fact]
        public void AGridPlacesItemsInSpansWithGroupHeadersAcrossTheRowAndScrollsToAPosition()
        {
            UITest.Run(app =>
            {
                var rv = new RecyclerView { Width = 300, Height = 400, LayoutManager = new GridLayoutManager(3) };
                rv.Adapter = new GroupItemTemplateAdapter
                {
                    ItemTemplate = new ViewTemplate(typeof(Item)),
                    GroupHeaderTemplate = new ViewTemplate(typeof(Header)),
                    ItemsSource = Groups(20, 5),
                };
                Window.Default.DefaultLayer.Add(rv);
                Driver.Wait(16);

                // Each group: a header over the row, then its five items in rows of three.
                Assert.Equal(new[] { new Rect(0, 0, 300, 50), new Rect(0, 50, 100, 100), new Rect(100, 50, 100, 100), new Rect(200, 50, 100, 100), new Rect(0, 150, 100, 100), new Rect(100, 150, 100, 100), new Rect(0, 250, 300, 50) },
                    Enumerable.Range(0, 7).Select(p => rv.GetRealized(p).Bounds));
                // Each group is six positions and 250 high, so group 2 fills 500..750 with
                // positions 12..17. Its last row starts at 650, inside 400 + 300 = 700, while
                // header 18 would start at 750.
                Assert.Equal(17, rv.LastRealizedPosition());

                // Group 11's fourth item starts its second row, at the first span.
                WaitFor(rv.ScrollTo(70));
                // Group 11 holds positions 66..71, header 66 and items 67..71, so 70 is its fourth
                // item.
                var bounds = rv.GetRealized(70).Bounds;
                Assert.True(rv.ViewPort.Contains(bounds));
                Assert.Equal(0, bounds.X);
            });
        }

        [Fact]
        public void AGridScrolledBackPlacesItsItemsAsBefore()
        {
            UITest.Run(app =>
            {
                var rv = new RecyclerView { Width = 300, Height = 400, LayoutManager = new GridLayoutManager(3) };
                rv.Adapter = new ItemTemplateAdapter { ItemTemplate = new ViewTemplate(typeof(Item)), ItemsSource = Enumerable.Range(0, 90).ToList() };
                rv.ItemDecorations.Add(new Inset());
                Window.Default.DefaultLayer.Add(rv);
                Driver.Wait(16);
                // The first two rows' bounds are kept to compare after scrolling back.
                var first = Enumerable.Range(0, 6).Select(p => rv.GetRealized(p).Bounds).ToList();

                // Rows laid out while scrolling back take the items' insets once, as rows laid out forward do.
                rv.ScrollTo(60, ScrollToPosition.MakeVisible, false);
                // Thirty steps of 100 go further than the distance to the top, so the scroll stops
                // at 0.
                for (int i = 0; i < 30; i++)
                {
                    rv.ScrollBy(0, -100, false);
                    Driver.Wait(16);
                }
                Assert.Equal(0, rv.ScrollPosition.Y);
                // Items 0..5 come back at exactly the same bounds, inset once.
                Assert.Equal(first, Enumerable.Range(0, 6).Select(p => rv.GetRealized(p).Bounds));
            });
        }

        [Fact]
        public void EndedOrReplacedItemAnimationsLeaveTheItemsAtTheirEndValues()
        {
            UITest.Run(app =>
            {
                // The holders are built by hand around bare views, outside any RecyclerView.
                var added = new ViewHolder { ItemView = new View { Width = 100, Height = 100 } };
                var moved = new ViewHolder { ItemView = new View { Width = 100, Height = 100 } };
                Window.Default.DefaultLayer.Add(added.ItemView);
                Window.Default.DefaultLayer.Add(moved.ItemView);
                var animator = new DefaultItemAnimator();
                var finished = new List<AnimationType>();
                animator.AnimationFinished += (s, e) => finished.Add(e.AnimationType);

                // Ended halfway, an add shows the item fully and is reported once.
                animator.AnimateAdd(added);
                // The queued animations start only here.
                animator.RunPendingAnimations();
                Driver.Wait(100);
                // Ending halfway jumps to the end values.
                animator.EndAnimations();
                Driver.Wait(400);
                // The extra 400 ms shows nothing else runs: the opacity stays 1 and
                // AnimationFinished was raised only once.
                Assert.Equal((1f, false), (added.ItemView.Opacity, animator.IsRunning(added)));
                Assert.Equal(new[] { AnimationType.Add }, finished);

                // A move asked for before a queued add runs still shows the item.
                animator.AnimateAdd(moved);
                // The move from (0,0) to (50,0) is queued on the same holder as the pending add.
                animator.AnimateMove(moved, 0, 0, 50, 0);
                animator.RunPendingAnimations();
                Driver.Wait(400);
                // The item shows fully and ends at its move target of 50.
                Assert.Equal((1f, 50f), (moved.ItemView.Opacity, moved.ItemView.X));
            });
        }
    }
}
