/*
 * Turns the screen reader on through driver scripts, moves the accessibility highlight between two
 * views and checks the events each view receives. It then queues announcements and checks how each
 * one ends, including one cancelled by CancelAnnouncement. At the end the reader and accessibility
 * are turned off and both views are removed from the layer.
 */
namespace Tizen.UI.Tests
{
    public class AccessibilityTests
    {
        [Fact]
        public void HighlightAndAnnouncementsReachTheScreenReaderAndItsSignalsComeBack()
        {
            UITest.Run(app =>
            {
                var events = new List<string>();
                AccessibilityManager.ScreenReaderStateChanged += (s, e) => events.Add($"reader {AccessibilityManager.IsScreenReaderEnabled}");
                var play = new View { Width = 100, Height = 100 }.AccessibilityName("Play");
                var stop = new View { X = 200, Width = 100, Height = 100 };
                play.AccessibilityHighlightChanged += (s, e) => events.Add($"play {e.IsHighlighted}");
                stop.AccessibilityHighlightChanged += (s, e) => events.Add($"stop {e.IsHighlighted}");
                // Only stop has no accessibility name set, so only stop is asked for one, right
                // after it gains the highlight.
                stop.AccessibilityNameRequested += (s, e) => { events.Add("stop name?"); e.Name = "Stop"; };
                // Marking the action handled is how play answers the activate script sent while it
                // holds the highlight.
                play.AccessibilityActionReceived += (s, e) => { events.Add($"play {e.ActionType}"); e.Handled = true; };
                Window.Default.DefaultLayer.Add(play);
                Window.Default.DefaultLayer.Add(stop);

                Driver.RunScriptLine("screenreader on");
                Assert.True(AccessibilityManager.SetHighlight(play));
                Assert.Same(play, AccessibilityManager.GetHighlighted());
                Driver.RunScriptLine("accessibility activate");
                // Moving the highlight first sends play False, then stop True.
                Assert.True(AccessibilityManager.SetHighlight(stop));
                Assert.True(AccessibilityManager.SetHighlight(null));
                Assert.Null(AccessibilityManager.GetHighlighted());
                Assert.Equal(new[] { "reader True", "play True", "play Activate", "play False", "stop True", "stop name?", "stop False" }, events);
                // Lets the highlight changes settle before the announcements start.
                Driver.Wait(500);

                var first = AccessibilityManager.AnnounceAsync("Hello", false);
                var skipped = AccessibilityManager.AnnounceAsync("Later", true);
                var second = AccessibilityManager.AnnounceAsync("World", false);
                // All three announcements have ended within 400 ms: the one passed true is
                // Skipped, the first is Cancelled and the last is Stopped.
                Driver.Wait(400);
                Assert.Equal(AnnouncementState.Skipped, skipped.Result);
                Assert.Equal(AnnouncementState.Cancelled, first.Result);
                Assert.Equal(AnnouncementState.Stopped, second.Result);

                Driver.RunScriptLine("accessibility on");
                var third = AccessibilityManager.AnnounceAsync("Again", false);
                // Cancelled within one frame of the request.
                AccessibilityManager.CancelAnnouncement();
                Driver.Wait(16);
                Assert.Equal(AnnouncementState.Cancelled, third.Result);

                // The reader and accessibility are turned off and the views removed, so this state
                // does not carry into later tests.
                Driver.RunScriptLine("accessibility off");
                Driver.RunScriptLine("screenreader off");
                Window.Default.DefaultLayer.Remove(play);
                Window.Default.DefaultLayer.Remove(stop);
            });
        }
    }
}
