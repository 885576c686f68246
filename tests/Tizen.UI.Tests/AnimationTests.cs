/*
 * Plays animations on views and reads CurrentPosition at set times. The tests check progress and
 * the Finished event, pause and resume, AnimateBy adding to the starting value, Clear and Stop,
 * and how alpha functions shape the curve at the same moment.
 */
namespace Tizen.UI.Tests
{
    public class AnimationTests
    {
        [Fact]
        public void AnimateToMovesAPropertyOverTheDurationAndFinishes()
        {
            UITest.Run(app =>
            {
                var view = new View();
                Window.Default.DefaultLayer.Add(view);
                var animation = new Animation();
                bool finished = false;
                animation.Finished += (s, e) => finished = true;
                // The position animates over 1000 ms, as the waits below show: halfway at 500 ms,
                // done by 1100 ms.
                animation.AnimateTo(view, new PositionPropertyValue(100, 200), 0, 1000);
                animation.Play();

                Driver.Wait(500);
                // The range is wide because the default curve need not be linear.
                Assert.InRange(view.CurrentPosition.X, 30, 70);
                Assert.Equal(AnimationState.Playing, animation.State);
                Assert.False(finished);

                Driver.Wait(600);
                // The last argument is the number of decimal places compared.
                Assert.Equal(100, view.CurrentPosition.X, 1);
                Assert.Equal(200, view.CurrentPosition.Y, 1);
                Assert.True(finished);
            });
        }

        [Fact]
        public void PauseHoldsStopEndsAndAnimateByAddsToTheValue()
        {
            UITest.Run(app =>
            {
                var view = new View { Opacity = 1 };
                Window.Default.DefaultLayer.Add(view);
                view.X = 10;
                var animation = new Animation();
                // AnimateBy adds 100 to the starting X of 10, so the animation ends at 110.
                animation.AnimateBy(view, new PositionPropertyValue(100, 0), 0, 1000);
                animation.Play();
                Driver.Wait(500);
                animation.Pause();
                float paused = view.CurrentPosition.X;
                Driver.Wait(300);
                // While paused, the position holds for 300 ms.
                Assert.Equal(paused, view.CurrentPosition.X, 1);

                animation.Play();
                // 500 ms of the animation remain after the resume; 600 ms covers them.
                Driver.Wait(600);
                Assert.Equal(110, view.CurrentPosition.X, 1);

                // Clear removes the position animation, so only the opacity animation plays next.
                animation.Clear();
                animation.AnimateTo(view, new OpacityPropertyValue(0), 0, 1000);
                animation.Play();
                Driver.Wait(200);
                animation.Stop();
                Assert.Equal(AnimationState.Stopped, animation.State);
            });
        }

        [Fact]
        public void AlphaFunctionsShapeTheCurve()
        {
            UITest.Run(app =>
            {
                var linear = new View();
                var easeIn = new View();
                var user = new View();
                Window.Default.DefaultLayer.Add(linear);
                Window.Default.DefaultLayer.Add(easeIn);
                Window.Default.DefaultLayer.Add(user);
                var animation = new Animation();
                animation.AnimateTo(linear, new PositionPropertyValue(100, 0), 0, 1000, new AlphaFunction(BuiltinAlphaFunctions.Linear));
                animation.AnimateTo(easeIn, new PositionPropertyValue(100, 0), 0, 1000, new AlphaFunction(BuiltinAlphaFunctions.EaseIn));
                animation.AnimateTo(user, new PositionPropertyValue(100, 0), 0, 1000, new AlphaFunction(p => p < 0.5f ? 0 : 1));
                animation.Play();
                Driver.Wait(400);
                // At 400 ms a linear curve gives about 40.
                Assert.InRange(linear.CurrentPosition.X, 30, 50);
                Assert.True(easeIn.CurrentPosition.X < linear.CurrentPosition.X);
                // The step function returns 0 below half progress, so at 0.4 the view has not
                // moved.
                Assert.Equal(0, user.CurrentPosition.X, 1);
            });
        }
    }
}
