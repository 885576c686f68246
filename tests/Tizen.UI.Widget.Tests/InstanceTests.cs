/*
 * Checks that the host creates a widget only for a registered name, that the instance is the class
 * mapped to that name, and that it gets its own window of the requested size with the view it
 * adds.
 */
using Tizen.UI.Tests;

namespace Tizen.UI.Widget.Tests
{
    public class InstanceTests
    {
        [Fact]
        public void CreatesTheMappedSubclassOnItsOwnWindowAndNothingForAnUnknownName()
        {
            // A subclass is registered as well, so the log shows that the name, not the base type,
            // picked the class.
            var widgets = new Dictionary<Type, string> { { typeof(OtherWidget), "other" }, { typeof(ClockWidget), "clock" } };
            WidgetTest.Run(widgets, app =>
            {
                WidgetTest.Log.Clear();
                // The script returns 0 for a name with no mapping, and nothing is logged or shown.
                Assert.Equal(0, Driver.RunScriptLine("widget create weather"));
                Assert.Equal(1, Driver.RunScriptLine("widget create clock 300 100 city=Seoul"));
                // The create call receives the content info, the requested size and a window that
                // is not the default one.
                Assert.Equal(new[] { "ClockWidget create city=Seoul 300x100 default=False" }, WidgetTest.Log);
                Assert.Empty(WidgetTest.WindowDump("weather"));

                var window = WidgetTest.WindowDump("clock");
                Assert.Matches("size=\\(300,100\\).* visible$", window[0]);
                Assert.Contains(window, l => l.Contains("View") && l.Contains("\"label\" pos=(0,0) size=(200,48)"));
            });
        }
    }
}
