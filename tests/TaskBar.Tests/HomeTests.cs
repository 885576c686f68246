/*
 * Checks three things about the Home button: a tap logs a launch request for the home screen app
 * with the Main operation, a launch that throws is logged as a TaskBar error, and the program
 * still serves taps afterwards.
 */
using Tizen.Applications;

namespace TaskBar.Tests
{
    public class HomeTests
    {
        [Fact]
        public void ATapOnHomeAsksToLaunchTheHomeScreenAndAFailedLaunchIsLogged()
        {
            TaskBarTest.Run((program, log) =>
            {
                try
                {
                    AppControl.LaunchRequestHandler = _ => throw new InvalidOperationException("no home screen");
                    TaskBarTest.Tap(program.Home);
                    Assert.Contains($"I/AppControl: SendLaunchRequest ApplicationId=org.tizen.homescreen Operation={AppControlOperations.Main}{Environment.NewLine}"
                        + $"E/TaskBar: Home Error : no home screen{Environment.NewLine}", log.ToString());

                    // The program goes on: the next tap is served.
                    TaskBarTest.Tap(program.Back);
                    Assert.Contains("GenerateKey XF86Back 0", log.ToString());
                }
                finally
                {
                    // The handler is static, so it is reset here; otherwise later tests would see
                    // every launch throw.
                    AppControl.LaunchRequestHandler = null;
                }
            });
        }
    }
}
