/*
 * Checks how Progress keeps its value. A subclass logs its ratio and determinate hooks, so the
 * test compares those calls with the count of ValueChanged events. Further tests read the
 * accessibility value and run a TimeCounter countdown on a repeating timer.
 */
using Tizen.UI.Components;

namespace Tizen.UI.Tests
{
    public class ProgressTests
    {
        private class RatioProgress : Progress
        {
            /// <summary>
            /// The range is 0..100, so ValueRatio is Value / 100.
            /// </summary>
            public RatioProgress() : base(0, 100) { }

            public List<string> Log { get; } = new();

            protected override void OnValueRatioChanged(KeyDeviceClass device) => Log.Add($"ratio {ValueRatio}");

            protected override void OnDeterminateStateChanged() => Log.Add($"determinate {IsDeterminate}");
        }

        [Fact]
        public void ProgressKeepsItsValueWithinRangeAndSteps()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var progress = new RatioProgress();
                Window.Default.DefaultLayer.Add(progress);
                int changes = 0;
                progress.ValueChanged += (s, e) => changes++;

                // 150 is clamped to 100, the end of the range. Setting 100 again changes nothing,
                // so only one event is raised.
                progress.Value = 150;
                progress.Value = 100;
                Assert.Equal(100, progress.Value);
                Assert.Equal(1, changes);

                // Four steps over 0..100 put the steps 25 apart, and 30 snaps to 25.
                progress.ValueStepCount = 4;
                progress.Value = 30;
                Assert.Equal(25, progress.Value);

                // A new range re-clamps the value and moves its ratio.
                progress.Range = new ClosedRange<float>(0, 20);
                // The new range 0..20 clamps 25 to 20, which gives ratio 1.
                Assert.Equal(20, progress.Value);
                // A range with equal ends throws, and the old range stays in place.
                Assert.Throws<ArgumentException>(() => progress.Range = new ClosedRange<float>(5, 5));
                Assert.Equal(20, progress.Range.EndValue);

                progress.IsDeterminate = false;
                // Setting the same state a second time leaves the hook uncalled.
                progress.IsDeterminate = false;
                // The ratios 1, 0.25 and 1 come from 100 of 100, 25 of 100 and 20 of 20.
                Assert.Equal(new[] { "ratio 1", "ratio 0.25", "ratio 1", "determinate False" }, progress.Log);
                // Three value changes in all: to 100, to 25 and the clamp to 20.
                Assert.Equal(3, changes);
            });
        }

        [Fact]
        public void TheAccessibilityValueReadsTheValueJustSet()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                var progress = new Progress(0, 200);
                var read = new List<string>();
                foreach (var value in new[] { 50f, 200f, 150f })
                {
                    progress.Value = value;
                    // Each value is read back right after it is set, as a percentage of 0..200: 50
                    // gives 25%.
                    read.Add(progress.AccessibilityValue);
                }
                Assert.Equal(new[] { "25%", "100%", "75%" }, read);
            });
        }

        [Fact]
        public void TimeCounterCountsDownAndWarnsNearTheEnd()
        {
            UITest.Run(app =>
            {
                UIConfigManager.Init(new UIConfig());
                // 10000 is the counter's maximum. Setting 20000 is clamped to it.
                var counter = new TimeCounter(10000) { WarningTime = 3000 };
                Window.Default.DefaultLayer.Add(counter);
                counter.RemainingTime = 20000;
                Assert.Equal(10000, counter.RemainingTime);
                Assert.False(counter.IsWarning);

                var log = new List<string>();
                counter.RemainingTimeChanged += (s, e) => log.Add($"{counter.RemainingTime}");
                counter.WarningChanged += (s, e) => log.Add($"warning {counter.IsWarning} {counter.GetState().Contains(UIState.Warning)}");
                // Each second subtracts 3000: 10000 to 7000, 4000, 1000, then 0. The callback
                // returns false once the time is no longer above zero, which stops the timer.
                var timer = Timer.Repeat(1000, () => (counter.RemainingTime -= 3000) > 0);
                // 5100 ms covers the four ticks.
                Driver.Wait(5100);
                Assert.False(timer.IsRunning);

                // Dropping to 1000, under WarningTime 3000, raises WarningChanged before that time
                // change is logged. The Warning state is set by then.
                Assert.Equal(new[] { "7000", "4000", "warning True True", "1000", "0" }, log);
            });
        }
    }
}
