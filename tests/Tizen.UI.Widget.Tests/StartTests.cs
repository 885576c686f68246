/*
 * Checks that a widget application refuses a null map, runs OnPreCreate before OnCreate, becomes
 * Current and registers its widget name with the host.
 */
using Tizen.UI.Tests;

namespace Tizen.UI.Widget.Tests
{
    public class StartTests
    {
        [Fact]
        public void RunsPreCreateThenCreateAndRegistersTheWidgetNameAndRefusesANullMap()
        {
            // The null check happens in the constructor, before any thread or application runs.
            Assert.Throws<InvalidOperationException>(() => new WidgetApplication(null));
            WidgetTest.Run(new Dictionary<Type, string> { { typeof(ClockWidget), "clock" } }, app =>
            {
                Assert.Equal(new[] { "precreate", "create" }, WidgetTest.Log);
                Assert.Same(app, WidgetApplication.Current);
                // The host finds a creating function under the mapped name.
                Assert.Equal(1, Driver.RunScriptLine("widget create clock"));
            });
        }
    }
}
