/*
 * Checks the taskbar as it starts. The default window becomes a 1920x100 transparent strip at y
 * 980, placed at the bottom through the taskbar service. The pill covers the rightmost 360 pixels,
 * with only its top-left corner rounded and a half-black background. Each button's 70x70 icon sits
 * inside the pill, and both icons load from the dark image folder under the build output.
 */
namespace TaskBar.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheWindowBecomesATransparentBottomTaskbarStripWithThePillAtTheRightEdge()
        {
            TaskBarTest.Run((program, log) =>
            {
                Assert.Equal(new Size(1920, 100), Window.Default.GetSize());
                Assert.Equal(new Point(0, 980), Window.Default.GetPosition());
                Assert.Contains("bg=#00000000 transparent", TaskBarTest.WindowLine());
                Assert.Contains($"I/TaskbarService: PlaceType Bottom{Environment.NewLine}I/TaskbarService: SetSize 1 1", log.ToString());

                var pill = program.Pill;
                Assert.Equal(new Rect(1560, 0, 360, 100), pill.Bounds);
                Assert.Equal(new CornerRadius(40, 0, 0, 0), pill.CornerRadius);
                Assert.Equal(Color.Black.WithAlpha(0.5f), pill.BackgroundColor);
                foreach (var button in new[] { program.Back, program.Home })
                {
                    // The first child of each button's body is taken as its icon.
                    var bounds = ((ViewGroup)button.Body).Children[0].ScreenScaledBounds();
                    Assert.Equal(new Size(70, 70), new Size(bounds.Width, bounds.Height));
                    Assert.True(pill.ScreenScaledBounds().Contains(bounds), $"icon at {bounds}");
                }

                // The icons are found in the program's res/ folder.
                var urls = Driver.Dump().Split('\n').Where(l => l.Contains(" url=")).Select(l => l.Split(" url=")[1].Split(' ')[0]);
                Assert.Equal(new[] { "back", "home" }.Select(n => $"{AppContext.BaseDirectory}res/images/dark/{n}.png"), urls);
            });
        }
    }
}
