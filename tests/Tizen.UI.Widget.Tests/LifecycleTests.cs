/*
 * Plays a widget's lifecycle from the host through script lines and checks that each callback gets
 * the arguments the host sent.
 */
using Tizen.UI.Tests;

namespace Tizen.UI.Widget.Tests
{
    public class LifecycleTests
    {
        [Fact]
        public void HostCallsReachTheInstanceWithTheirArguments()
        {
            WidgetTest.Run(new Dictionary<Type, string> { { typeof(ClockWidget), "clock" } }, app =>
            {
                Driver.RunScriptLine("widget create clock 300 100 a");
                // The instance and its callbacks stay alive while the host holds it.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Last holds a weak reference, so it is alive here only if something else still
                // holds the instance.
                Assert.True(ClockWidget.Last.IsAlive);
                foreach (var line in new[] { "resize clock 400 200", "update clock b force", "pause clock", "resume clock", "update clock", "destroy clock suspend" })
                {
                    Assert.Equal(1, Driver.RunScriptLine("widget " + line));
                }
                // An update without content info passes the previous "b" with force False. A
                // destroy with suspend passes True to OnTerminate.
                Assert.Equal(new[] { "precreate", "create", "ClockWidget create a 300x100 default=False", "ClockWidget resize 400x200",
                    "ClockWidget update b True", "ClockWidget pause", "ClockWidget resume", "ClockWidget update b False",
                    "ClockWidget terminate b True" }, WidgetTest.Log);
            });
        }
    }
}
