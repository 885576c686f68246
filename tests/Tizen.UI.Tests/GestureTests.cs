/*
 * Feeds synthetic touches through the Driver to views with gesture detectors and records what each
 * detector reports. A tap and a long press are told apart by the time between the two touches.
 * Pan, pinch and rotation detectors are attached to one view, and a two-finger sequence shows that
 * they react to different touches. The last test does not attach the detector; a parent's touch
 * interception feeds it by hand and claims the touch once the pan begins.
 */
namespace Tizen.UI.Tests
{
    public class GestureTests
    {
        [Fact]
        public void TapAndLongPressDetectorsReportTheirGestures()
        {
            UITest.Run(app =>
            {
                var view = new View { X = 100, Y = 100, Width = 200, Height = 200 };
                Window.Default.DefaultLayer.Add(view);
                var tap = new TapGestureDetector();
                var longPress = new LongPressGestureDetector();
                tap.Attach(view);
                longPress.Attach(view);
                var taps = new List<(View, int, Point)>();
                var presses = new List<(GestureState, Point)>();
                tap.Detected += (s, e) => taps.Add((e.View, e.Gesture.NumberOfTaps, e.Gesture.Position));
                longPress.Detected += (s, e) => presses.Add((e.Gesture.State, e.Gesture.Position));

                Driver.Tap(150, 160);
                // Positions are local to the view: a tap at (150,160) on a view at (100,100) gives
                // (50,60).
                Assert.Equal(new[] { (view, 1, new Point(50, 60)) }, taps);
                Assert.Empty(presses);

                Driver.FeedTouch(0, 120, 130);
                // Holding the touch for 700 ms makes a long press rather than a second tap; it
                // reports Started and Finished at (120-100, 130-100) = (20,30).
                Driver.Wait(700);
                Driver.FeedTouch(1, 120, 130);
                Assert.Single(taps);
                Assert.Equal(new[] { (GestureState.Started, new Point(20, 30)), (GestureState.Finished, new Point(20, 30)) }, presses);
            });
        }

        [Fact]
        public void PanPinchAndRotationDetectorsReportTheirGestureAndState()
        {
            UITest.Run(app =>
            {
                var view = new View { Width = 400, Height = 400 };
                Window.Default.DefaultLayer.Add(view);
                var pan = new PanGestureDetector();
                var pinch = new PinchGestureDetector();
                var rotation = new RotationGestureDetector();
                pan.Attach(view);
                pinch.Attach(view);
                rotation.Attach(view);
                var pans = new List<(GestureState, float)>();
                var pinches = new List<(GestureState, float)>();
                var rotations = new List<(GestureState, float)>();
                pan.Detected += (s, e) => pans.Add((e.Gesture.State, e.Gesture.Displacement.X));
                pinch.Detected += (s, e) => pinches.Add((e.Gesture.State, e.Gesture.Scale));
                rotation.Detected += (s, e) => rotations.Add((e.Gesture.State, e.Gesture.Rotation));

                Driver.FeedTouch(0, 20, 20);
                Driver.FeedTouch(2, 60, 20);
                Driver.FeedTouch(2, 100, 20);
                Driver.FeedTouch(1, 100, 20);
                // The touch goes from 20 to 60 to 100 in X, 40 at each step, which the Started and
                // Continuing entries carry; the Finished entry reports 0.
                Assert.Equal(new[] { (GestureState.Started, 40f), (GestureState.Continuing, 40f), (GestureState.Finished, 0f) }, pans);

                // The first point stays at (100,100) while the second goes from (140,100) to
                // (180,100) to (100,180). The distance goes from 40 to 80 to 80, a scale of 2, and
                // the line between the points turns from horizontal to vertical, 90 degrees.
                Driver.FeedTouchPoint(0, 0, 100, 100);
                Driver.FeedTouchPoint(1, 0, 140, 100);
                Driver.FeedTouchPoint(1, 2, 180, 100);
                Driver.FeedTouchPoint(1, 2, 100, 180);
                Driver.FeedTouchPoint(1, 1, 100, 180);
                Driver.FeedTouchPoint(0, 1, 100, 100);
                // The two-finger sequence adds no pan entries.
                Assert.Equal(3, pans.Count);
                Assert.Equal(new[] { (GestureState.Started, 2f), (GestureState.Continuing, 2f), (GestureState.Finished, 2f) }, pinches);
                Assert.Equal(GestureState.Started, rotations[0].Item1);
                Assert.Equal(90, rotations[0].Item2, 1);
                Assert.Equal(GestureState.Finished, rotations[^1].Item1);
            });
        }

        [Fact]
        public void ADetectorFedByHandFromATouchHandlerReportsAPan()
        {
            UITest.Run(app =>
            {
                // The TaskBar's BottomPanel: its intercept feeds the detector and claims the touch once a pan starts.
                var panel = new ViewGroup { Width = 400, Height = 100 };
                var icon = new View { Width = 100, Height = 100 };
                panel.Add(icon);
                Window.Default.DefaultLayer.Add(panel);
                var pan = new PanGestureDetector();
                var states = new List<GestureState>();
                float moved = 0;
                pan.Detected += (s, e) => { states.Add(e.Gesture.State); moved += e.Gesture.ScreenDisplacement.X; };
                bool claimed = false;
                // HandleEvent returns true once the pan has started. That value marks the
                // intercept handled and, through claimed, lets the panel's own TouchEvent keep
                // feeding the detector for the rest of the gesture.
                panel.InterceptTouchEvent += (s, e) => e.Handled = claimed = pan.HandleEvent(panel, e.Touch);
                panel.TouchEvent += (s, e) => { if (claimed) pan.HandleEvent(panel, e.Touch); };
                var iconGot = new List<TouchState>();
                icon.TouchEvent += (s, e) => { iconGot.Add(e.Touch[0].State); e.Handled = true; };

                Driver.FeedTouch(0, 50, 50);
                Driver.FeedTouch(2, 90, 50);
                Driver.FeedTouch(2, 150, 50);
                Driver.FeedTouch(1, 150, 50);

                // Before the pan starts, the touch still reaches the icon, so the icon sees only
                // the Down; later touches are intercepted.
                Assert.Equal(new[] { TouchState.Down }, iconGot);
                Assert.Equal(GestureState.Started, states[0]);
                Assert.Equal(GestureState.Finished, states[^1]);
                // The screen displacements of all reports add up to 150 - 50 = 100.
                Assert.Equal(100, moved, 1);
            });
        }
    }
}
