/*
 * Checks the effects that follow a view: the recoil scale and overlay of a Clickable while
 * pressed, switching that off, press sounds, and the dimming when disabled. Sounds show up as
 * "I/Feedback" lines on Console.Error. The test redirects that writer into a StringWriter and
 * restores it in finally, so later output is not captured even if an assertion fails.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class EffectTests
    {
        [Fact]
        public void RecoilSoundAndDisabledEffectsFollowTheView()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var button = new Clickable { X = 100, Y = 100, Width = 200, Height = 100 };
                // SoundEffect gives a plain View a touch-press sound with pattern Touch. The
                // Clickable plays Tap without any setup here.
                var plain = new View { X = 400, Y = 100, Width = 100, Height = 100 }.SoundEffect(new SystemFeedback(InteractionType.TouchPress, "Touch"));
                Window.Default.DefaultLayer.Add(button);
                Window.Default.DefaultLayer.Add(plain);
                var error = new StringWriter();
                var stderr = Console.Error;
                Console.SetError(error);
                try
                {
                    // The default recoil shrinks the button under an overlay while pressed, and restores it after.
                    Driver.FeedTouch(0, 150, 150);
                    Driver.Wait(150);
                    // The press has shrunk the button to 0.96 after 150 ms.
                    Assert.Equal(0.96f, button.ScaleX, 3);
                    // The overlay appears in the dump as a visible view with a translucent black
                    // background.
                    Assert.Contains("bg=#0000001a visible", Driver.Dump());
                    Driver.FeedTouch(1, 150, 150);
                    Driver.Wait(400);
                    Assert.Equal(1f, button.ScaleX);
                    Assert.DoesNotContain("bg=#0000001a", Driver.Dump());

                    // With TouchEffect.None a press changes neither scale nor overlay, though the
                    // sound still plays.
                    button.TouchEffect(TouchEffect.None);
                    Driver.FeedTouch(0, 150, 150);
                    Driver.Wait(150);
                    Assert.Equal(1f, button.ScaleX);
                    Assert.DoesNotContain("bg=#0000001a", Driver.Dump());
                    Driver.FeedTouch(1, 150, 150);

                    // A press sound waits while a scroll may start.
                    Driver.Tap(450, 150);
                    // Setting this before the press makes the press sound wait.
                    ScrollManager.IsAboutToScroll = true;
                    Driver.FeedTouch(0, 450, 150);
                    // Three feedback lines so far: two Tap sounds from the button presses and one
                    // Touch from the tap on the plain view. The press just fed has not played yet.
                    Assert.Equal(3, error.ToString().Split('\n').Count(l => l.StartsWith("I/Feedback")));
                    Driver.Wait(100);
                    Driver.FeedTouch(1, 450, 150);
                }
                finally
                {
                    // Resetting the static flag keeps it from affecting later tests.
                    ScrollManager.IsAboutToScroll = false;
                    Console.SetError(stderr);
                }
                var sounds = error.ToString().Split('\n').Where(l => l.StartsWith("I/Feedback"));
                // The fourth line is the held press sound of the plain view, played once the press
                // went ahead.
                Assert.Equal(new[] { "Tap", "Tap", "Touch", "Touch" }.Select(p => "I/Feedback: Play Sound " + p), sounds);

                button.IsEnabled = false;
                // Disabling dims to 0.4, and enabling brings back full opacity.
                Assert.Equal(0.4f, button.Opacity, 3);
                button.IsEnabled = true;
                Assert.Equal(1f, button.Opacity);
            });
        }
    }
}
