/*
 * Checks the press highlight on the Home button. Touching down at its centre fades the background
 * to half-white within 150 ms, and lifting fades it back to transparent white.
 */
namespace TaskBar.Tests
{
    public class PressFeedbackTests
    {
        [Fact]
        public void PressingAButtonFadesItsHighlightInAndReleasingFadesItOut()
        {
            TaskBarTest.Run((program, log) =>
            {
                var home = program.Home;
                var center = home.ScreenScaledBounds().Center;
                Driver.FeedTouch(0, center.X, center.Y);
                Driver.Wait(150);
                Assert.Equal(Color.White.WithAlpha(0.5f), home.BackgroundColor);

                Driver.FeedTouch(1, center.X, center.Y);
                Driver.Wait(150);
                Assert.Equal(Color.White.WithAlpha(0f), home.BackgroundColor);
            });
        }
    }
}
