/*
 * Checks that the Material selection controls change IsSelected on a tap, raise SelectedChanged,
 * and move their visuals to match. A checkbox, three radio buttons sharing one group name and a
 * switch all write their name and new state into one shared log. The log therefore fixes both the
 * order of the events and which controls raised them. Touch points fed by hand then drag the
 * switch's thumb to check where it settles on release.
 */
using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class SelectionControlTests
    {
        [Fact]
        public void ATapTogglesIsSelectedAndRaisesSelectedChanged()
        {
            MaterialTest.Run(app =>
            {
                var log = new List<string>();
                var checkbox = new Checkbox { Name = "check" };
                // The three radios share one GroupName, so selecting radio2 deselects radio0.
                // radio0 False is logged before radio2 True, and the second tap on the already
                // selected radio2 logs nothing.
                var radios = Enumerable.Range(0, 3).Select(i => new RadioButton { Name = $"radio{i}", GroupName = "SelectionControlTests" }).ToArray();
                var toggle = new Switch { Name = "switch" };
                var row = new HStack { Spacing = 100 };
                foreach (var c in new Selectable[] { checkbox, radios[0], radios[1], radios[2], toggle })
                {
                    // The handler reads c.IsSelected when the event fires, so each entry records
                    // the state after the change.
                    c.SelectedChanged += (s, e) => log.Add($"{c.Name} {c.IsSelected}");
                    row.Add(c);
                }
                Window.Default.DefaultLayer.Add(row);
                Driver.Wait(32);
                // Taps the centre of the view, worked out from its screen position plus half its
                // width and height.
                void Tap(View v) => Driver.Tap(v.ScreenPosition.X + v.Width / 2, v.ScreenPosition.Y + v.Height / 2);

                Tap(checkbox);
                Tap(radios[0]);
                Tap(radios[2]);
                Tap(radios[2]);
                Tap(toggle);
                // Waits long enough for the selection animations to end before the icon frame and
                // thumb position are read.
                Driver.Wait(400);
                Assert.Equal(new[] { "check True", "radio0 True", "radio0 False", "radio2 True", "switch True" }, log);
                // The icons land on the last frame of their selection animation, the thumb on the far end.
                var checkIcon = ((Grid)checkbox.Body).Children.OfType<SelectableLottieImage>().Single();
                Assert.Equal(19, checkIcon.CurrentFrame);
                // Reaching the thumb depends on the switch body's nesting: the first child of the
                // Grid's first child.
                var thumb = ((ViewGroup)((ViewGroup)((Grid)toggle.Body)[0])[0]);
                // Once selected, the 32-wide thumb sits at X 24.
                Assert.Equal((24f, 32f), (thumb.X, thumb.Width));

                log.Clear();
                Tap(checkbox);
                Driver.Wait(700);
                // Deselecting moves the same icon on from frame 19 to frame 38 rather than back
                // toward 0.
                Assert.Equal(38, checkIcon.CurrentFrame);

                // A drag carries the thumb: let go past the middle it stays there, else it goes back.
                float x = thumb.ScreenPosition.X + 16, y = thumb.ScreenPosition.Y + 16;
                // Starts 16 in from the thumb's top-left corner, inside the 32-wide thumb. Feeds a
                // touch-down (0), then one move (2) per offset with a frame's wait after each. It
                // then lifts (1) at the last offset and waits for the thumb to settle.
                void Drag(params float[] moves)
                {
                    Driver.FeedTouch(0, x, y);
                    foreach (var dx in moves)
                    {
                        Driver.FeedTouch(2, x + dx, y);
                        Driver.Wait(16);
                    }
                    Driver.FeedTouch(1, x + moves[^1], y);
                    Driver.Wait(400);
                }
                // The drag ends 10 to the left, so the thumb would sit at 14, short of the
                // midpoint of 12. It returns to 24 and the switch stays selected.
                Drag(-12, -25, -10);
                Assert.Equal(24, thumb.X);
                // The drag ends 30 to the left, which is past the midpoint of the 24 travel, so
                // the thumb lands at 0 and the switch deselects.
                Drag(-12, -30);
                Assert.Equal(0, thumb.X);
                // Only the checkbox tap and the second drag changed a state, so the log holds
                // exactly two entries.
                Assert.Equal(new[] { "check False", "switch False" }, log);
            });
        }
    }
}
