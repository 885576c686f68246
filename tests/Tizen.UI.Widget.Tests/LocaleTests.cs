/*
 * Checks that language and region changes from the host reach the widget application's overrides
 * and the UIApplication.Current events.
 */
using Tizen.UI.Tests;

namespace Tizen.UI.Widget.Tests
{
    public class LocaleTests
    {
        [Fact]
        public void LocaleAndRegionChangesReachTheApplicationAndUIApplicationCurrent()
        {
            WidgetTest.Run(new Dictionary<Type, string> { { typeof(ClockWidget), "clock" } }, app =>
            {
                UIApplication.Current.LocaleChanged += (s, e) => WidgetTest.Log.Add("ui locale " + e.Locale);
                UIApplication.Current.RegionFormatChanged += (s, e) => WidgetTest.Log.Add("ui region " + e.Region);
                // The signal callbacks stay alive while the application runs.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                Driver.RunScriptLine("language ko_KR");
                Driver.RunScriptLine("region fr_FR");
                // The app entry comes before the ui entry because each override logs first and
                // then calls the base method.
                Assert.Equal(new[] { "precreate", "create", "app locale ko_KR", "ui locale ko_KR", "app region fr_FR", "ui region fr_FR" }, WidgetTest.Log);
            });
        }
    }
}
