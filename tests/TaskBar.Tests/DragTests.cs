namespace TaskBar.Tests
{
    public class DragTests
    {
        [Fact]
        public void ThePillFollowsTheFingerInsideTheStripAndSnapsToTheThirdItIsReleasedIn()
        {
            TaskBarTest.Run((program, log) =>
            {
                var pill = program.Pill;

                // A drag that starts outside the pill leaves it where it is.
                Drag(400, -1, 100);
                Driver.Wait(150);
                Assert.Equal(1560, pill.X);

                // Each drag starts between the two buttons; the pill moves with the finger, clamped to the strip.
                foreach (var (to, whileDragged, snapped, corners) in new[]
                {
                    (900f, 1560f + 900 - 1720, 780f, new CornerRadius(40, 40, 0, 0)),
                    (100f, 0f, 0f, new CornerRadius(0, 40, 0, 0)),
                    (1900f, 1560f, 1560f, new CornerRadius(40, 0, 0, 0)),
                })
                {
                    float from = pill.X + 180;
                    Drag(from, MathF.Sign(to - from), to, () => Assert.Equal(whileDragged, pill.X));
                    Driver.Wait(150);
                    Assert.Equal(snapped, pill.X);
                    Assert.Equal(corners, pill.CornerRadius);
                    Assert.Contains($" input=({snapped},0,360,100)", TaskBarTest.WindowLine());
                }
            });
        }

        /// <summary>
        /// Touches down at x, moves 20 pixels in the direction (the pan starts there), then to x `to`, and lifts;
        /// whileDragged runs before the lift.
        /// </summary>
        private static void Drag(float x, float direction, float to, Action whileDragged = null)
        {
            Driver.FeedTouch(0, x, 50);
            Driver.Wait(16);
            Driver.FeedTouch(2, x + 20 * direction, 50);
            Driver.Wait(16);
            Driver.FeedTouch(2, to, 50);
            whileDragged?.Invoke();
            Driver.Wait(16);
            Driver.FeedTouch(1, to, 50);
        }
    }
}
