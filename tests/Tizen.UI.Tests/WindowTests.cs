/*
 * Checks the default window's geometry, background, transparency and input region through getters
 * and the dump. It also checks that views on it receive touches only inside the input region, and
 * that key and resize events are raised. The window is put back to full size at the end for later
 * tests.
 */
namespace Tizen.UI.Tests
{
    public class WindowTests
    {
        [Fact]
        public void WindowTakesGeometryColourAndInputRegionShowsViewsAndRaisesKeyAndResizeEvents()
        {
            UITest.Run(app =>
            {
                var window = Window.Default;
                var keys = new List<string>();
                int resized = 0;
                window.KeyEvent += (s, e) => keys.Add($"{e.KeyEvent.KeyPressedName} {e.KeyEvent.State}");
                window.Resized += (s, e) => resized++;

                window.SetSize(800, 600);
                window.SetPosition(new Point(10, 20));
                Assert.Equal(new Size(800, 600), window.GetSize());
                Assert.Equal(new Point(10, 20), window.GetPosition());
                // A host-side resize sent as a script line updates GetSize too.
                Driver.RunScriptLine("resize 1280 720");
                Assert.Equal(new Size(1280, 720), window.GetSize());
                // SetSize and the scripted resize each raise Resized once, and SetPosition raises
                // none.
                Assert.Equal(2, resized);

                window.SetBackgroundColor(new Color(1, 0, 0, 1));
                window.SetTransparency(true);
                // The region covers only the left 640 pixels, so the full-width view can be hit
                // only there.
                window.SetInputRegion(new Rect(0, 0, 640, 720));
                var view = new View { Width = 1280, Height = 720 };
                int touches = 0;
                view.TouchEvent += (s, e) => touches++;
                window.DefaultLayer.Add(view);
                Assert.True(view.IsOnWindow);
                Driver.Tap(1000, 100);  // outside the input region
                Assert.Equal(0, touches);
                Driver.Tap(100, 100);
                // The handler counts every touch state, so one tap inside the region adds two.
                Assert.Equal(2, touches);

                Driver.Key("Escape");
                // One Key call raises a Down and then an Up event.
                Assert.Equal(new[] { "Escape Down", "Escape Up" }, keys);
                Assert.Contains("pos=(10,20) size=(1280,720) bg=#ff0000ff transparent visible input=(0,0,640,720)", Driver.Dump());

                window.DefaultLayer.Remove(view);
                Assert.False(view.IsOnWindow);
                window.SetTransparency(false);
                // The size, position and input region are restored so later tests get a full-size
                // window with input everywhere.
                window.SetPositionSize(0, 0, 1920, 1080);
                window.SetInputRegion(new Rect(0, 0, 1920, 1080));
            });
        }
    }
}
