/*
 * Checks ProgressBar, ProgressCircle and ProgressTimer by reading their child views and the arc
 * drawn in a ring. Determinate values set widths and sweep angles. Switching to indeterminate
 * brings in two sweeping bars and a looping Lottie animation, and switching back removes the bars
 * and stops the animation. The timer test ticks RemainingTime itself with Timer.Repeat, then
 * checks the arc and the trail colours.
 */
using Tizen.UI.Components.Material;
using Tizen.UI.Primitives2D;

namespace Tizen.UI.Components.Material.Tests
{
    public class ProgressTests
    {
        /// <summary>
        /// Takes the ring's last CustomShape and the one ArcTo in its path; Single fails on none or
        /// several.
        /// </summary>
        private static ArcTo Arc(View ring) => ((VectorView)ring).Drawables.OfType<CustomShape>().Last().Path.OfType<ArcTo>().Single();

        [Fact]
        public void TheValueAndTheDeterminateStateShow()
        {
            MaterialTest.Run(app =>
            {
                var bar = new ProgressBar { Value = 0.25f }.FillHorizontal();
                var circle = new ProgressCircle { Value = 0.5f };
                Window.Default.DefaultLayer.Add(new VStack { Width = 400, Children = { bar, circle } });
                Driver.Wait(100);
                var barLayout = (AbsoluteLayout)bar.Body;
                View track = barLayout[0], trail = barLayout[1];
                var ring = ((Grid)circle.Body)[0];
                // A quarter of the 400-wide track is 100.
                Assert.Equal((400f, 100f), (track.Width, trail.Width));
                // A value of 0.5 sweeps 180 degrees, half of 360.
                Assert.Equal((296f, 180f), (ring.Width, Arc(ring).Sweep));

                bar.Value = 1;
                circle.Value = 0.75f;
                Driver.Wait(100);
                Assert.Equal(track.Width, trail.Width);
                // A value of 0.75 sweeps 270 degrees.
                Assert.Equal(270, Arc(ring).Sweep);

                // Indeterminate: the bar's trail gives way to two sweeping bars, the ring to a looping animation.
                bar.IsDeterminate = false;
                circle.IsDeterminate = false;
                Driver.Wait(500);
                // The first two children are the track and the trail; any child after them is a
                // sweeping bar.
                var sweeping = barLayout.Children.Skip(2).ToList();
                Assert.Equal(2, sweeping.Count);
                Assert.False(trail.IsVisible);
                // After 500 ms the first bar is mid-sweep, inside the track's width.
                Assert.InRange(sweeping[0].CurrentPosition.X, 1, 239);
                var spinner = ((Grid)circle.Body).Children.OfType<LottieImage>().Single();
                Assert.Equal((false, AnimationState.Playing), (ring.IsVisible, spinner.PlayState));

                bar.IsDeterminate = true;
                circle.IsDeterminate = true;
                Driver.Wait(100);
                // Back in determinate mode, the sweeping bars are removed, leaving the track and
                // the trail.
                Assert.Equal(2, barLayout.Children.Count);
                Assert.True(trail.IsVisible && ring.IsVisible);
                Assert.Equal((false, AnimationState.Stopped), (spinner.IsVisible, spinner.PlayState));
            });
        }

        [Fact]
        public void TheTimerCountsDownPausesAndResumes()
        {
            MaterialTest.Run(app =>
            {
                var timer = new ProgressTimer(10000);
                var variables = ProgressTimerVariables.Default;
                Window.Default.DefaultLayer.Add(new HStack { Children = { timer } });
                var log = new List<string>();
                timer.PausedChanged += (s, e) => log.Add($"paused {timer.IsPaused}");
                // Ticks every 1000 ms and repeats while the callback returns true, so it stops at
                // zero. Ticks while paused leave the time alone.
                Timer.Repeat(1000, () =>
                {
                    if (!timer.IsPaused)
                    {
                        timer.RemainingTime -= 1000;
                    }
                    return timer.RemainingTime > 0;
                });
                Driver.Wait(2500);
                var ring = timer.Body;
                // Two ticks fit in 2.5 s, taking 10000 down to 8000.
                Assert.Equal((8000, 296f), (timer.RemainingTime, ring.Width));
                // The sweep of 72 degrees is 360 × 2000 / 10000, the elapsed share, checked to
                // three decimal places.
                Assert.Equal(72, Arc(ring).Sweep, 3);

                // Paused, the time stands and the trail takes the paused colour; near the end it warns.
                timer.IsPaused = true;
                // Ticks during the pause skip the subtraction, so the time stays at 8000.
                Driver.Wait(2000);
                Assert.Equal((8000, variables.PausedTrailColor), (timer.RemainingTime, timer.TrailColor));
                timer.IsPaused = false;
                Assert.Equal(variables.TrailColor, timer.TrailColor);
                Driver.Wait(4000);
                // Four ticks take 8000 down to 4000, by which point the trail has the warning
                // colour.
                Assert.Equal((4000, variables.WarningTrailColor), (timer.RemainingTime, timer.TrailColor));
                // PausedChanged fires once for each change of IsPaused.
                Assert.Equal(new[] { "paused True", "paused False" }, log);
            });
        }
    }
}
