/*
 * Exercises the Material buttons in the shared window. Taps click them, and the progress state
 * swaps the text or image for a spinner and stops clicks. Progress can be toggled while a button
 * is off the window. A back button pops its navigator, and a spinner button opens its dropdown.
 * Each test builds its views inside MaterialTest.Run and drives them with driver taps and timed
 * waits.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class ButtonTests
    {
        [Fact]
        public void ATapClicksAndTheProgressStateShowsTheSpinner()
        {
            MaterialTest.Run(app =>
            {
                var log = new List<string>();
                var button = new Button("OK");
                var circle = new CircleButton(MaterialIcon.Check);
                var buttons = new Clickable[] { button, new IconButton(MaterialIcon.Check), new ActionButton(MaterialIcon.MoreVertical), circle };
                // The buttons are 80x80 and 300 pixels apart, so button i is tapped at its centre,
                // x = i*300 + 40, y = 40; for i = 3 that is 940.
                for (int i = 0; i < buttons.Length; i++)
                {
                    var b = buttons[i];
                    b.X = i * 300;
                    b.Width = b.Height = 80;
                    // b is declared inside the loop, so each handler logs its own button's type
                    // name and not the last button's.
                    b.Clicked += (s, e) => log.Add(b.GetType().Name);
                    Window.Default.DefaultLayer.Add(b);
                }
                Driver.Wait(32);
                foreach (var b in buttons)
                {
                    Driver.Tap(b.X + 40, 40);
                }
                Assert.Equal(new[] { "Button", "IconButton", "ActionButton", "CircleButton" }, log);

                // While progressing the spinner plays in place of the text, and a tap does not click.
                button.IsProgressing = true;
                circle.IsProgressing = true;
                // The 300 ms wait lets the swap to the spinner finish before the opacities are
                // read.
                Driver.Wait(300);
                var spinner = ((AbsoluteLayout)button.Body).Children.OfType<LottieImage>().Single();
                var label = ((AbsoluteLayout)button.Body).Children.OfType<Label>().Single();
                Assert.Equal((AnimationState.Playing, 1f, 0f), (spinner.PlayState, spinner.Opacity, label.Opacity));
                Assert.Equal(AnimationState.Playing, ((AbsoluteLayout)circle.Body).Children.OfType<LottieImage>().Single().PlayState);
                log.Clear();
                // (40,40) hits the progressing Button and (940,40) the progressing CircleButton;
                // neither may click.
                Driver.Tap(40, 40);
                Driver.Tap(940, 40);
                Assert.Empty(log);

                // Back to text: the spinner goes once the label has grown back.
                button.IsProgressing = false;
                Driver.Wait(300);
                // Once progress is off and the label has grown back, the LottieImage is removed
                // from the body, not just hidden.
                Assert.Empty(((AbsoluteLayout)button.Body).Children.OfType<LottieImage>());
                Assert.Equal((1f, 1f, 1f), (label.Opacity, label.ScaleX, label.ScaleY));
                Driver.Tap(40, 40);
                Assert.Equal(new[] { "Button" }, log);
            });
        }

        [Fact]
        public void ProgressSwitchedOnOffAndOnAgainOffTheWindowShowsTheSpinner()
        {
            MaterialTest.Run(app =>
            {
                var button = new Button("OK");
                var circle = new CircleButton(MaterialIcon.Check);
                // Each delegate sets IsProgressing on one button, so both buttons get the same
                // true, false, true sequence while neither is on the window.
                foreach (var progress in new Action<bool>[] { p => button.IsProgressing = p, p => circle.IsProgressing = p })
                {
                    progress(true);
                    progress(false);
                    progress(true);
                }
                // The spinner shows in place of the text or image.
                foreach (var body in new[] { button.Body, circle.Body })
                {
                    var children = ((AbsoluteLayout)body).Children;
                    // children[0] is taken as the text or image; it must be hidden while the
                    // spinner is fully shown.
                    Assert.Equal((1f, 0f), (children.OfType<LottieImage>().Single().Opacity, children[0].Opacity));
                }
            });
        }

        [Fact]
        public void BackButtonPopsItsNavigationAndSpinnerButtonOpensItsDropdown()
        {
            MaterialTest.Run(app =>
            {
                var navigator = new Navigator { Width = 1920, Height = 1080 };
                Window.Default.DefaultLayer.Add(navigator);
                var first = new ViewGroup();
                var back = new BackButton { Width = 80, Height = 80 };
                // Pushing without animation puts both pages on the stack at once. The back button
                // on the top page sits at (0,0), so a tap at (40,40) hits it.
                navigator.PushAsync(first, false);
                navigator.PushAsync(new ViewGroup { Children = { back } }, false);
                Driver.Tap(40, 40);
                Driver.Wait(500);
                Assert.Equal(new View[] { first }, navigator.NavigationStack);

                var list = new DropdownList { new DropdownItem("One"), new DropdownItem("Two") };
                var spinner = new SpinnerButton { X = 600, Y = 100, Width = 200, Height = 60, ModalContent = list };
                Window.Default.DefaultLayer.Add(spinner);
                Driver.Wait(32);
                // (700,130) is the spinner button's centre: x = 600 + 200/2 and y = 100 + 60/2.
                Driver.Tap(700, 130);
                Driver.Wait(400);
                Assert.True(list.IsOnWindow);
                Driver.Tap(list[1].ScreenPosition.X + 20, list[1].ScreenPosition.Y + 20);
                Assert.Equal("Two", spinner.Text);
            });
        }
    }
}
