/*
 * Forwards locale and region-format changes from the given CoreApplication into a UIApplication
 * built on a mock core backend, so UI-side handlers receive them.
 */
using Tizen.Applications;

namespace Tizen.UI.Widget
{
    internal class MockUIApplication : UIApplication
    {
        public MockUIApplication(CoreApplication app) : base(UI.Internal.UICoreBackend.CreateForMock())
        {
            app.LocaleChanged += HandleLocalChanged;
            app.RegionFormatChanged += HandleRegionFormatChanged;
        }

        private void HandleRegionFormatChanged(object sender, RegionFormatChangedEventArgs e)
        {
            this.OnRegionFormatChanged(e);
        }

        private void HandleLocalChanged(object sender, LocaleChangedEventArgs e)
        {
            this.OnLocaleChanged(e);
        }
    }
}
