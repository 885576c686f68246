/*
 * Drives a Clickable by touch and by key and logs, in order, its pressed and released changes,
 * clicks and long presses, along with the device behind each. The log shows when a click fires
 * relative to press and release, and which inputs end a press without one. Touch states used are
 * down (0), move (2), up (1) and interrupted (4).
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class ClickableTests
    {
        [Fact]
        public void TouchAndTheExecutionKeyPressReleaseClickAndLongPress()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var button = new Clickable { X = 100, Y = 100, Width = 200, Height = 100 };
                Window.Default.DefaultLayer.Add(button);
                var log = new List<string>();
                // Logging e.InputDevice lets one log tell touch from keyboard.
                button.PressedChanged += (s, e) => log.Add($"{(button.IsPressed ? "pressed" : "released")} {e.InputDevice}");
                button.ClickedCommand = (s, e) => log.Add($"clicked {e.InputDevice}");
                // After this handled long press, the touch release and the Release-mode key up
                // both produce no click.
                button.LongPressed += (s, e) => { log.Add($"long {e.InputDevice}"); e.Handled = true; };

                Driver.Tap(150, 150);
                Assert.Equal(new[] { "pressed Touchscreen", "released Touchscreen", "clicked Touchscreen" }, log);

                log.Clear();
                Driver.FeedTouch(0, 150, 150);
                // Holding for 700 ms lets the long press fire before the lift.
                Driver.Wait(700);
                Driver.FeedTouch(1, 150, 150);
                Assert.Equal(new[] { "pressed Touchscreen", "long Touchscreen", "released Touchscreen" }, log);

                // A touch that leaves the button before it lifts, or that the system interrupts, releases it without a click.
                log.Clear();
                Driver.FeedTouch(0, 150, 150);
                // X 400 lies outside the button's span of 100..300.
                Driver.FeedTouch(2, 400, 150);
                Driver.FeedTouch(1, 400, 150);
                Driver.FeedTouch(0, 150, 150);
                Driver.FeedTouch(4, 150, 150);
                Assert.Equal(new[] { "pressed Touchscreen", "released Touchscreen", "pressed Touchscreen", "released Touchscreen" }, log);

                // Press mode clicks on the key's down; Release mode clicks on its up unless a handled long press came first.
                FocusManager.Instance.SetFocus(button);
                log.Clear();
                // Driver.Key sends a down and an up. In the default mode the click comes between
                // pressed and released.
                Driver.Key("Return");
                Assert.Equal(new[] { "pressed Keyboard", "clicked Keyboard", "released Keyboard" }, log);

                button.ClickKeyType = ClickKeyType.Release;
                log.Clear();
                // KP_Enter counts as an execution key too. In Release mode the click follows the
                // release.
                Driver.Key("KP_Enter");
                // Three downs with no up in between hold the key, which raises the long press. The
                // up then releases without a click.
                Driver.FeedKey(0, "Return");
                Driver.FeedKey(0, "Return");
                Driver.FeedKey(0, "Return");
                Driver.FeedKey(1, "Return");
                FocusManager.Instance.ClearFocus();
                Assert.Equal(new[] { "pressed Keyboard", "released Keyboard", "clicked Keyboard", "pressed Keyboard", "long Keyboard", "released Keyboard" }, log);
            });
        }
    }
}
