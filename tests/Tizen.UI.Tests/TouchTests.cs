/*
 * Feeds raw input through the driver and checks where it lands: hit-testing by screen position,
 * positions made local to the hit view, a parent's intercept step taking over a gesture, and the
 * child flag that stops it. As the assertions show, FeedTouch's first argument 0 gives Down, 1
 * gives Up and 2 gives Motion.
 */
namespace Tizen.UI.Tests
{
    public class TouchTests
    {
        [Fact]
        public void ATouchReachesTheViewUnderItWithItsLocalPosition()
        {
            UITest.Run(app =>
            {
                var child = new View { X = 50, Y = 50, Width = 100, Height = 100 };
                var parent = new ViewGroup { X = 100, Y = 100, Width = 400, Height = 400 };
                parent.Add(child);
                Window.Default.DefaultLayer.Add(parent);
                var got = new List<(TouchState, Point, View)>();
                // Each handler marks the event handled, so it does not travel on to the parent.
                child.TouchEvent += (s, e) => { got.Add((e.Touch[0].State, e.Touch[0].Position, e.Touch[0].HitView)); e.Handled = true; };

                // The child's screen origin is the parent's (100,100) plus its own (50,50), so
                // (170,180) arrives as the local point (20,30).
                Driver.FeedTouch(0, 170, 180);
                Driver.FeedTouch(1, 170, 180);
                // (400,400) is inside the parent but outside the child, which spans 150 to 250 on
                // screen, so the child's handler gets nothing.
                Driver.FeedTouch(0, 400, 400);
                Driver.FeedTouch(1, 400, 400);

                Assert.Equal(new[] { (TouchState.Down, new Point(20, 30), child), (TouchState.Up, new Point(20, 30), child) }, got);
            });
        }

        [Fact]
        public void AParentInterceptClaimsTheTouchUnlessTheChildDisallowsIt()
        {
            UITest.Run(app =>
            {
                var child = new View { Width = 100, Height = 100 };
                var parent = new ViewGroup { Width = 400, Height = 400 };
                parent.Add(child);
                Window.Default.DefaultLayer.Add(parent);
                var childGot = new List<TouchState>();
                var parentGot = new List<TouchState>();
                bool disallow = false;
                child.TouchEvent += (s, e) =>
                {
                    childGot.Add(e.Touch[0].State);
                    // The flag is set on every event the child gets. The value set during Down
                    // therefore decides who gets the rest of that gesture.
                    child.DisallowInterceptTouchEvent = disallow;
                    e.Handled = true;
                };
                // Intercept lets Down through and claims every later state, so the child sees only
                // Down and the parent gets Motion and Up.
                parent.InterceptTouchEvent += (s, e) => e.Handled = e.Touch[0].State != TouchState.Down;
                parent.TouchEvent += (s, e) => { parentGot.Add(e.Touch[0].State); e.Handled = true; };

                Driver.FeedTouch(0, 50, 50);
                Driver.FeedTouch(2, 60, 50);
                Driver.FeedTouch(1, 60, 50);
                Assert.Equal(new[] { TouchState.Down }, childGot);
                Assert.Equal(new[] { TouchState.Motion, TouchState.Up }, parentGot);

                // With the flag now set during Down, the parent's intercept is skipped and the
                // whole second gesture goes to the child.
                disallow = true;
                Driver.FeedTouch(0, 50, 50);
                Driver.FeedTouch(2, 60, 50);
                Driver.FeedTouch(1, 60, 50);
                Assert.Equal(new[] { TouchState.Down, TouchState.Down, TouchState.Motion, TouchState.Up }, childGot);
                // The parent's list still holds only the two entries from the first gesture.
                Assert.Equal(2, parentGot.Count);
            });
        }

        [Fact]
        public void WheelAndHoverReachTheViewUnderThem()
        {
            UITest.Run(app =>
            {
                var left = new View { Width = 100, Height = 100 };
                var right = new View { X = 200, Width = 100, Height = 100 };
                Window.Default.DefaultLayer.Add(left);
                Window.Default.DefaultLayer.Add(right);
                var wheels = new List<(View, int)>();
                var hovers = new List<(View, Point)>();
                foreach (var view in new[] { left, right })
                {
                    view.WheelEvent += (s, e) => { wheels.Add((view, e.Wheel.Delta)); e.Handled = true; };
                    view.HoverEvent += (s, e) => { hovers.Add((view, e.Hover[0].Position)); e.Handled = true; };
                }

                // The point (250,50) falls inside the right view, which spans x 200 to 300, and
                // the delta of -2 arrives unchanged.
                Driver.RunScriptLine("wheel 250 50 -2");
                Driver.RunScriptLine("hover 30 40");

                Assert.Equal(new[] { (right, -2) }, wheels);
                // The left view sits at the origin, so its local hover position equals the screen
                // point.
                Assert.Equal(new[] { (left, new Point(30, 40)) }, hovers);
            });
        }
    }
}
