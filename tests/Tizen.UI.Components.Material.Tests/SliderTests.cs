using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class SliderTests
    {
        [Fact]
        public void ADragOrAKeyStepChangesTheValueWithinTheRange()
        {
            MaterialTest.Run(app =>
            {
                var log = new List<string>();
                var slider = new Slider(0, 100);
                var level = new LevelBar(0, 10, 5);
                slider.ValueChanged += (s, e) => log.Add($"slider {slider.Value}");
                level.ValueChanged += (s, e) => log.Add($"level {level.Value}");
                Window.Default.DefaultLayer.Add(new VStack { Width = 400, Height = 60, Children = { slider } });
                Window.Default.DefaultLayer.Add(new VStack { Y = 100, Width = 400, Height = 60, Children = { level } });
                Driver.Wait(32);
                var track = (ViewGroup)((ViewGroup)((Grid)slider.Body)[0])[0];
                View clipper = track[0], handle = track[1];
                // At the minimum no trail shows.
                Assert.Equal(0, clipper.Width);

                // The value follows the finger and stops at the end of the range; the handle hides while pressed.
                Driver.FeedTouch(0, 200, 30);
                Driver.Wait(400);
                Assert.Equal((50f, 0f, 24f), (slider.Value, handle.Opacity, track.Height));
                Driver.FeedTouch(2, 300, 30);
                Driver.Wait(16);
                Assert.Equal(297, handle.X);
                Assert.InRange(clipper.Width, 290, 310);
                Driver.FeedTouch(2, 500, 30);
                Driver.FeedTouch(1, 500, 30);
                Driver.Wait(400);
                Assert.Equal((1f, 16f, 400f), (handle.Opacity, track.Height, clipper.Width));

                // Keys step by a twentieth of the range, or by KeyStep.
                FocusManager.Instance.SetFocus(slider);
                Driver.Key("Left");
                slider.KeyStep = 30;
                Driver.Key("Left");
                Driver.Key("Right");

                // The level bar snaps to its steps.
                Driver.Tap(300, 130);
                FocusManager.Instance.SetFocus(level);
                Driver.Key("Left");
                Assert.Equal(new[] { "slider 50", "slider 75", "slider 100", "slider 95", "slider 65", "slider 95", "level 8", "level 6" }, log);

                // A new track thickness reaches the track and its trail.
                slider.TrackThickness = 8;
                Driver.Wait(32);
                Assert.Equal((8f, 8f), (track.Height, clipper.Height));
            });
        }
    }
}
