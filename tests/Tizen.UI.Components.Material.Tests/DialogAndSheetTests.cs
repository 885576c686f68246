using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class DialogAndSheetTests
    {
        private static Navigator NewNavigator()
        {
            var navigator = new Navigator { Width = 1920, Height = 1080 };
            Window.Default.DefaultLayer.Add(navigator);
            navigator.PushAsync(new View(), false);
            return navigator;
        }

        /// <summary>Runs the loop a frame at a time until done (the animations count frames).</summary>
        private static void Until(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                Driver.Wait(16);
            }
            Assert.True(done());
        }

        private static void Drag(float from, float to, float step)
        {
            Driver.FeedTouch(0, 960, from);
            for (var y = from + step; step > 0 ? y <= to : y >= to; y += step)
            {
                Driver.Wait(16);
                Driver.FeedTouch(2, 960, y);
            }
            Driver.FeedTouch(1, 960, to);
            Driver.Wait(50);
        }

        [Fact]
        public void AnAlertDialogShowsOverAScrimRunsItsActionsAndCloses()
        {
            MaterialTest.Run(app =>
            {
                var navigator = NewNavigator();
                var log = new List<string>();
                var alert = new AlertDialog { Title = "Delete?", Message = "The file goes for good." };
                alert.SetActionButtons(("Cancel", (s, e) => log.Add("cancel")), ("Delete", (s, e) => log.Add("delete")));
                var container = new DialogContainer { ModalContent = alert };

                var pushed = navigator.PushModalAsync(container);
                Until(() => pushed.IsCompleted);
                // The dialog sits in the middle, above the scrim that covers the window.
                Assert.Equal((1920 - alert.Width) / 2, alert.ScreenPosition.X, 0.01);
                Assert.Equal((1080 - alert.Height) / 2, alert.ScreenPosition.Y, 0.01);
                Assert.Equal(new Size(1920, 1080), new Size(container.Scrim.Width, container.Scrim.Height));
                Assert.Equal(1, container.Scrim.Opacity);

                Driver.Tap(1040, 600);
                Assert.Equal(new[] { "delete" }, log);
                Assert.Same(container, navigator.CurrentView);

                // A tap on the scrim closes the dialog; so does back.
                Driver.Tap(100, 100);
                Until(() => container.Parent == null);
                Assert.Empty(navigator.ModalStack);

                navigator.PushModalAsync(container, false);
                Assert.True(navigator.NavigateBack());
                Until(() => container.Parent == null);
            });
        }

        [Fact]
        public void ABottomSheetRisesToItsDefaultAnchorAndDragsBetweenAnchors()
        {
            MaterialTest.Run(app =>
            {
                var navigator = NewNavigator();
                var sheet = new BottomSheet { Content = new View { DesiredHeight = 100 } };
                var container = new BottomSheetContainer { ModalContent = sheet };
                var pushed = navigator.PushModalAsync(container);
                Until(() => pushed.IsCompleted);
                // It rises over the scrim to its default anchor, the higher of 348 and 520.
                Assert.Equal(520, sheet.Height);
                Assert.Equal(1080 - 520, sheet.ScreenPosition.Y);
                Assert.Equal(1, container.Scrim.Opacity);
                // The drag handle keeps its own size, centred in the header.
                var header = ((Layout)sheet.Body).Children.OfType<AbsoluteLayout>().Single();
                var handle = header.Children[0];
                Assert.Equal(new Rect((header.Width - 44) / 2, (header.Height - 4) / 2, 44, 4), new Rect(handle.X, handle.Y, handle.Width, handle.Height));

                // A slow drag snaps to the nearest anchor, a flick moves one anchor its way, and a
                // flick down from the lowest closes the sheet.
                Drag(600, 760, 5);
                Assert.Equal(348, sheet.Height);
                Drag(760, 700, -30);
                Assert.Equal(520, sheet.Height);
                Drag(600, 640, 20);
                Assert.Equal(348, sheet.Height);
                Drag(760, 800, 20);
                Until(() => navigator.ModalStack.Count == 0);
            });
        }
    }
}
