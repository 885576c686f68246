/*
 * Checks DropdownList. Posting it at an anchor opens it on one extra window layer. A tap on an
 * item raises its events in order and closes the list, and a Dismiss while closed stays silent.
 * Setting an index replaces the item there. A list near the window's edge is kept inside the
 * padding and closes on a tap beside it. A check item's icon is checked as well.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class DropdownTests
    {
        [Fact]
        public void PostShowsTheListAtTheAnchorATapSelectsAndDismissHides()
        {
            MaterialTest.Run(app =>
            {
                var list = new DropdownList { new DropdownItem("One"), new DropdownItem("Two"), new DropdownItem("Three") };
                var log = new List<string>();
                list.SelectionChanged += (s, e) => log.Add($"selected {list.SelectedIndex}");
                list.ItemClicked += (s, e) => log.Add("clicked");
                list.Dismissed += (s, e) => log.Add("dismissed");
                list.Hidden += (s, e) => log.Add("hidden");
                // This layer count is the baseline: the open list adds exactly one layer, and
                // closing the list takes it away again.
                var layers = Window.Default.Layers.Count;

                list.Post(Window.Default, new Rect(300, 200, 100, 40));
                Driver.Wait(400);
                // No pivot is set in this test, so the list's top-left lands on the anchor's
                // top-left, (300,200).
                Assert.Equal(new Point(300, 200), list.ScreenPosition);
                Assert.Equal(layers + 1, Window.Default.Layers.Count);
                Assert.Equal(1, list.Parent.Opacity);

                // A tap selects the item, then the list closes by itself.
                Driver.Tap(list[1].ScreenPosition.X + 20, list[1].ScreenPosition.Y + 20);
                Driver.Wait(400);
                Assert.Equal(1, list.SelectedIndex);
                Assert.Equal(new[] { "clicked", "selected 1", "dismissed", "hidden" }, log);
                Assert.Equal(layers, Window.Default.Layers.Count);

                log.Clear();
                // The list is already closed here, so this Dismiss must raise nothing; the log
                // below holds only the pair from the second Dismiss.
                list.Dismiss();
                list.Post();
                Driver.Wait(400);
                list.Dismiss();
                Driver.Wait(400);
                Assert.Equal(new[] { "dismissed", "hidden" }, log);
                Assert.Equal(layers, Window.Default.Layers.Count);

                // Setting an index replaces the item there.
                var two = new DropdownItem("Zwei");
                list[1] = two;
                // Replacing an item keeps the count at 3 and puts the new item at index 1.
                Assert.Equal((3, 1), (list.Count, list.IndexOf(two)));
            });
        }

        [Fact]
        public void ACheckItemShowsItsCheckIcon()
        {
            MaterialTest.Run(app =>
            {
                var item = new DropdownCheckItem("One") { Width = 300, Height = 60 };
                Window.Default.DefaultLayer.Add(item);
                Driver.Wait(32);
                var icon = ((Layout)item.Body).Children.OfType<Image>().Single();
                Assert.Equal((true, 36f), (icon.IsVisible, icon.Width));
            });
        }

        [Fact]
        public void AListPivotedAtTheAnchorsEndStaysInsideTheWindowAndATapBesideItDismisses()
        {
            MaterialTest.Run(app =>
            {
                var list = new DropdownList { new DropdownItem("One"), new DropdownItem("Two") };
                var hidden = 0;
                list.Hidden += (s, e) => hidden++;
                var pad = MaterialSpacing.Sm80;

                // The end edges meet the anchor's, then the window's padding pushes the list back in.
                list.ModalPivot = ModalPivot.BottomEnd;
                list.Post(Window.Default, new Rect(1000, 50, 200, 50));
                Driver.Wait(400);
                // BottomEnd lines up the list's end edge with the anchor's at 1000 + 200 = 1200,
                // so x = 1200 - width. Above an anchor at y 50 there is no room, so y is held at
                // the padding, Sm80.
                Assert.Equal(new Point(1200 - list.Width, pad), list.ScreenPosition);

                list.ModalPivot = ModalPivot.TopStart;
                list.Post(Window.Default, new Rect(1900, 1050, 10, 10));
                Driver.Wait(400);
                // Anchored at (1900,1050), the list would run off the 1920x1080 window, so it is
                // clamped to sit pad away from the right and bottom edges.
                Assert.Equal(new Point(1920 - pad - list.Width, 1080 - pad - list.Height), list.ScreenPosition);

                hidden = 0;
                // (100,100) lies outside the list: one tap there must raise Hidden once and leave
                // the list with no parent.
                Driver.Tap(100, 100);
                Driver.Wait(400);
                Assert.Equal(1, hidden);
                Assert.Null(list.Parent);
            });
        }
    }
}
