/*
 * Tests that a frame update callback added to the window runs once per frame and moves a view
 * through SetPosition. It also checks that removing or disposing the callback stops the calls.
 */
namespace Tizen.UI.Tests
{
    public class FrameUpdateTests
    {
        /// <summary>
        /// Each frame it counts the call and moves the view with the given id one unit along X,
        /// reading the current position first; Y is set to 0.
        /// </summary>
        private class Mover : FrameUpdateCallback
        {
            public uint Id;
            public int Calls;

            protected override void OnUpdate(float elapsedSeconds)
            {
                Calls++;
                SetPosition(Id, new Point(GetPosition(Id).X + 1, 0));
            }
        }

        [Fact]
        public void AFrameUpdateCallbackIsCalledEachFrameUntilRemoved()
        {
            UITest.Run(app =>
            {
                var view = new View { Width = 10, Height = 10 };
                Window.Default.DefaultLayer.Add(view);
                var mover = new Mover { Id = view.ID };
                Window.Default.AddFrameUpdateCallback(mover);

                // 160 ms of 16 ms frames is 10 frames, which the check below expects as 10 calls.
                Driver.Wait(160);
                int calls = mover.Calls;
                Window.Default.RemoveFrameUpdateCallback(mover);
                Driver.Wait(100);

                Assert.Equal(10, calls);
                Assert.Equal(calls, mover.Calls);
                // Each call adds one to X, so the view's X matches the call count, checked to one
                // decimal place.
                Assert.Equal(calls, view.CurrentPosition.X, 1);

                // A callback disposed while added is no longer called.
                Window.Default.AddFrameUpdateCallback(mover);
                Driver.Wait(50);
                // Disposed without first being removed from the window; the count taken right
                // after must not grow over the next frames.
                mover.Dispose();
                calls = mover.Calls;
                Driver.Wait(50);
                Assert.Equal(calls, mover.Calls);
            });
        }
    }
}
