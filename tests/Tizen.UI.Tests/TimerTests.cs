/*
 * Checks Timer.Repeat and Timer.Timeout as Driver.Wait moves time forward.
 */
namespace Tizen.UI.Tests
{
    public class TimerTests
    {
        [Fact]
        public void TicksAtItsIntervalUntilStoppedOrTheHandlerReturnsFalse()
        {
            UITest.Run(app =>
            {
                int repeats = 0;
                // The ticks at 100 and 200 return true; the third, at 300, makes repeats 3 and
                // returns false, which ends the timer, so IsRunning is false.
                var repeat = Timer.Repeat(100, () => ++repeats < 3);
                int timeouts = 0;
                Timer.Timeout(50, () => timeouts++);
                int stopped = 0;
                // It ticks at 100 and 200, before Stop at 250, so stopped ends at 2.
                var stoppable = Timer.Repeat(100, () => { stopped++; return true; });

                Driver.Wait(250);
                Assert.Equal(2, repeats);
                stoppable.Stop();
                Driver.Wait(500);

                Assert.Equal(3, repeats);
                Assert.False(repeat.IsRunning);
                Assert.Equal(1, timeouts);
                Assert.Equal(2, stopped);
            });
        }
    }
}
