/*
 * Takes screenshots with ScreenShot.CaptureAsync: a capture of a view on the window completes
 * within a 50 ms wait with a result, and a capture of a view never added to a window fails.
 */
namespace Tizen.UI.Tests
{
    public class ScreenShotTests
    {
        [Fact]
        public void CaptureAsyncCompletesWithAnImageUrlForAViewOnTheWindow()
        {
            UITest.Run(app =>
            {
                var view = new View { Width = 100, Height = 80 };
                Window.Default.DefaultLayer.Add(view);
                var capture = ScreenShot.CaptureAsync(view);
                Driver.Wait(50);
                Assert.True(capture.IsCompletedSuccessfully);
                Assert.NotNull(capture.Result);

                var offWindow = ScreenShot.CaptureAsync(new View());
                // A faulted task wraps its error in an AggregateException, so the
                // ArgumentException is the inner exception; a task that did not fault gives null
                // and fails the check.
                Assert.IsType<ArgumentException>(offWindow.Exception?.InnerException);
            });
        }
    }
}
