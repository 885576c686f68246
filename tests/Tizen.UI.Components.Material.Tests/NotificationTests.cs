/*
 * Exercises SnackBar, Toast, SmartTip and SmartTipMenu: where they appear, when their shown,
 * hidden and dismissed events fire, and that each leaves its parent once hidden. The helpers step
 * the loop in 16 ms waits, search a view tree for a component's inner views, and tap a view at its
 * centre. Positions are checked against a 1920 by 1080 window, as the asserts use.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class NotificationTests
    {
        /// <summary>Runs the loop a frame at a time until done (the animations count frames).</summary>
        private static void Until(Func<bool> done)
        {
            // Caps the wait at 400 steps of 16 ms, about 6.4 s. The final assert fails the test if
            // done never turns true.
            for (int i = 0; i < 400 && !done(); i++)
            {
                Driver.Wait(16);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Searches depth-first: it returns the view itself if it is a T, otherwise the first match
        /// among a group's children, or null.
        /// </summary>
        private static T Find<T>(View view) where T : View => view as T ?? (view as ViewGroup)?.Children.Select(Find<T>).FirstOrDefault(v => v != null);

        /// <summary>
        /// A view at screen (100, 50) sized 200 by 40 is tapped at (200, 70).
        /// </summary>
        private static void TapOn(View view) => Driver.Tap(view.ScreenPosition.X + view.Width / 2, view.ScreenPosition.Y + view.Height / 2);

        [Fact]
        public void ASnackBarShowsItsActionExpandsThenConfirmsAndHides()
        {
            MaterialTest.Run(app =>
            {
                var log = new List<string>();
                var bar = new SnackBar("Message deleted") { ActionButtonText = "Undo" };
                bar.Shown += (s, e) => log.Add("shown");
                bar.Hidden += (s, e) => log.Add("hidden");
                bar.ActionButtonClicked += (s, e) => log.Add(e.Action.ToString());
                // The action button is found before posting; its grandparent serves as the bar's
                // body below.
                var button = Find<Button>(bar);

                bar.Post();
                Until(() => log.Count > 0);
                // It rises to its place above the bottom edge, centred.
                var body = button.Parent.Parent;
                // The bottom edge sits a twentieth of the height above the window's bottom: 1080 -
                // 54 = 1026.
                Assert.Equal(1080 - 1080 / 20f, body.ScreenPosition.Y + body.Height);
                Assert.Equal(960, body.ScreenPosition.X + body.Width / 2);

                // The first press expands the bar to its full width, the second confirms and hides it.
                TapOn(button);
                // The expanded width is 68% of 1920, that is 1305.6.
                Until(() => body.Width == 1920 * 0.68f);
                TapOn(button);
                // Four entries: shown, the two action clicks, then hidden.
                Until(() => log.Count == 4);
                Assert.Equal(new[] { "shown", "ConfirmInDefaultMode", "ConfirmInExpandMode", "hidden" }, log);
                Assert.Null(bar.Parent);

                // Posted again, it has its narrow look back and leaves when its time is up.
                log.Clear();
                bar.Duration = 1000;
                bar.Post();
                Until(() => log.Count == 1);
                // After being posted again, the body is narrower than the expanded width, so the
                // expansion did not carry over.
                Assert.True(body.Width < 1920 * 0.68f);
                // There is no tap this time; with Duration 1000 the bar hides on its own.
                Until(() => log.Count == 2);
                Assert.Equal(new[] { "shown", "hidden" }, log);
                Assert.Null(bar.Parent);
            });
        }

        [Fact]
        public void ASnackBarDismissedByHandIsHiddenOnce()
        {
            MaterialTest.Run(app =>
            {
                var log = new List<string>();
                var bar = new SnackBar("Message deleted") { Duration = 1000 };
                bar.Shown += (s, e) => log.Add("shown");
                bar.Hidden += (s, e) => log.Add("hidden");
                bar.Post();
                Until(() => log.Count == 1);
                bar.Dismiss();
                Until(() => log.Count == 2);
                // Waiting past the 1000 ms Duration shows the timer adds no second hidden event.
                Driver.Wait(1500);
                Assert.Equal(new[] { "shown", "hidden" }, log);
            });
        }

        [Fact]
        public void AToastFadesInAboveTheBottomAndLeavesAfterItsDurationOrOnDismiss()
        {
            MaterialTest.Run(app =>
            {
                var log = new List<string>();
                var toast = new Toast("Saved", 1000);
                toast.Shown += (s, e) => log.Add("shown");
                toast.Hidden += (s, e) => log.Add("hidden");

                toast.Post(Window.Default);
                Until(() => log.Count == 1);
                // The label's parent is the toast's body, whose opacity and bottom edge are
                // checked.
                var body = Find<Label>(toast).Parent;
                Assert.Equal(1, body.Opacity);
                Assert.Equal(1080 - 1080 / 20f, body.ScreenPosition.Y + body.Height);
                // Waits out the 1000 ms duration passed to the constructor.
                Until(() => log.Count == 2);
                Assert.Null(toast.Parent);

                // Dismissed early, it leaves once; its timer then finds nothing to hide.
                log.Clear();
                toast.Post();
                Until(() => log.Count == 1);
                toast.Dismiss();
                Until(() => log.Count == 2);
                Driver.Wait(1000);
                Assert.Equal(new[] { "shown", "hidden" }, log);
                Assert.Null(toast.Parent);
            });
        }

        [Fact]
        public void AToastDisposedWhilePostedIsNotDismissedByItsTimer()
        {
            MaterialTest.Run(app =>
            {
                var toast = new Toast("Saved", 500);
                int hidden = 0;
                toast.Hidden += (s, e) => hidden++;
                toast.Post(Window.Default);
                Driver.Wait(100);
                // The toast is disposed 100 ms into its 500 ms duration. Waiting another 1000 ms
                // then shows no Hidden event is raised.
                toast.Dispose();
                Driver.Wait(1000);
                Assert.Equal(0, hidden);
            });
        }

        [Fact]
        public void ASmartTipPointsItsArrowAtTheAnchorAndHidesOnDismissOrATapBesideIt()
        {
            MaterialTest.Run(app =>
            {
                // The anchor's bottom centre is at (600, 400): x is 500 + 200 / 2, and y is 300 +
                // 100.
                var anchor = new View { X = 500, Y = 300, Width = 200, Height = 100 };
                Window.Default.DefaultLayer.Add(anchor);
                var log = new List<string>();
                var tip = new SmartTip("Tap here to start") { ArrowPosition = SmartTipArrowPosition.Top };
                tip.Dismissed += (s, e) => log.Add("dismissed");
                tip.Hidden += (s, e) => log.Add("hidden");

                tip.Post(anchor);
                Driver.Wait(400);
                // The arrow's tip touches the middle of the anchor's bottom edge.
                var arrow = tip.GetArrowPosition();
                // GetArrowPosition is relative to the tip, so adding the tip's screen position
                // gives the window point. With Top, the arrow lies at y 0, the tip's top edge.
                Assert.Equal(new Point(600, 400), new Point(tip.ScreenPosition.X + arrow.X, tip.ScreenPosition.Y + arrow.Y));
                Assert.Equal(0, arrow.Y);
                Assert.Equal(1, tip.Parent.Opacity);

                // A tap far from both the anchor and the tip dismisses it, raising Dismissed
                // before Hidden.
                Driver.Tap(100, 100);
                Driver.Wait(400);
                Assert.Equal(new[] { "dismissed", "hidden" }, log);
                Assert.Null(tip.Parent);

                // A menu tip with its arrow at the left points at the given point, and Dismiss hides it.
                var menu = new SmartTipMenu { TitleContent = new Label { Text = "Sort" }, Content = new View { DesiredWidth = 200, DesiredHeight = 120 } };
                menu.ArrowPosition = SmartTipArrowPosition.Left;
                var hidden = 0;
                menu.Hidden += (s, e) => hidden++;
                menu.Post(Window.Default, new Point(800, 500));
                Driver.Wait(400);
                arrow = menu.GetArrowPosition();
                // With Left, the arrow lies at x 0, the menu's left edge, on the posted point.
                Assert.Equal(new Point(800, 500), new Point(menu.ScreenPosition.X + arrow.X, menu.ScreenPosition.Y + arrow.Y));
                Assert.Equal(0, arrow.X);
                menu.Dismiss();
                Driver.Wait(400);
                Assert.Equal(1, hidden);
                Assert.Null(menu.Parent);
            });
        }
    }
}
