/*
 * Plays property animations on views and checks three things: the values they pass through and end
 * on, what a stopped animation leaves behind under each EndAction, and how render notifications
 * follow a moving view. Each check follows a Driver.Wait, so the animation has run for a known
 * time.
 */
namespace Tizen.UI.Tests
{
    public class PropertyAnimationTests
    {
        [Fact]
        public void BackgroundColourCornerRadiusAndSizeAnimateToTheirTargets()
        {
            UITest.Run(app =>
            {
                var view = new View { Width = 100, Height = 100, BackgroundColor = Color.Black, CornerRadius = new CornerRadius(0) };
                Window.Default.DefaultLayer.Add(view);
                var animation = new Animation();
                // All three animations start at 0 and last 1000 ms, so they share one timeline.
                animation.AnimateTo(view, AnimatablePropertyValue.CreateBackgroundColorValue(Color.White), 0, 1000);
                animation.AnimateTo(view, AnimatablePropertyValue.CreateCornerRadiusValue(new CornerRadius(10, 20, 30, 40)), 0, 1000);
                animation.AnimateTo(view, AnimatablePropertyValue.CreateSizeValue(300, 200), 0, 1000);
                animation.Play();

                Driver.Wait(500);
                // Halfway through, red goes from 0 towards 1 and width from 100 towards 300, so
                // they sit near 0.5 and 200; the ranges leave room for easing and timing.
                Assert.InRange(view.BackgroundColor.R, 0.3f, 0.7f);
                Assert.InRange(view.CurrentSize.Width, 170, 230);
                // 500 + 600 = 1100 ms is past the end, so every property sits at its target.
                Driver.Wait(600);
                Assert.Equal(Color.White, view.BackgroundColor);
                Assert.Equal(new CornerRadius(10, 20, 30, 40), view.CornerRadius);
                Assert.Equal(new Size(300, 200), view.CurrentSize);
            });
        }

        [Fact]
        public void TheEndActionDecidesWhatAStoppedAnimationLeaves()
        {
            UITest.Run(app =>
            {
                var actions = new[] { AnimationEndAction.Stop, AnimationEndAction.StopAndClear, AnimationEndAction.StopFinal };
                var views = actions.Select(a => new View()).ToArray();
                var animations = new List<Animation>();
                for (int i = 0; i < actions.Length; i++)
                {
                    Window.Default.DefaultLayer.Add(views[i]);
                    // There is one view per end action, each animated from X 0 to 100 over 1000 ms
                    // and stopped halfway.
                    var animation = new Animation { EndAction = actions[i] };
                    animation.AnimateTo(views[i], AnimatablePropertyValue.CreatePositionValue(100, 0), 0, 1000);
                    animation.Play();
                    animations.Add(animation);
                }
                Driver.Wait(500);
                animations.ForEach(a => a.Stop());
                Driver.Wait(100);

                // Stop keeps the midway position, around 50; StopAndClear returns to the start, 0;
                // StopFinal jumps to the target, 100.
                Assert.InRange(views[0].CurrentPosition.X, 30, 70);
                Assert.Equal(0, views[1].CurrentPosition.X);
                Assert.Equal(100, views[2].CurrentPosition.X);
            });
        }

        [Fact]
        public void ARenderNotificationReportsAMovingViewUntilItsLastActionIsRemoved()
        {
            UITest.Run(app =>
            {
                var view = new View();
                Window.Default.DefaultLayer.Add(view);
                int first = 0, second = 0;
                Action onFirst = () => first++, onSecond = () => second++;
                // Both actions share the Position key on one view.
                view.AddRenderNotification(RenderNotificationKey.Position, onFirst);
                view.AddRenderNotification(RenderNotificationKey.Position, onSecond);
                var animation = new Animation();
                animation.AnimateTo(view, AnimatablePropertyValue.CreatePositionValue(1000, 0), 0, 1000);
                animation.Play();

                Driver.Wait(100);
                Assert.True(first > 0);
                Assert.Equal(first, second);
                // Once onFirst is removed, only onSecond keeps counting.
                view.RemoveRenderNotification(RenderNotificationKey.Position, onFirst);
                int firstBefore = first, secondBefore = second;
                Driver.Wait(100);
                Assert.Equal(firstBefore, first);
                Assert.True(second > secondBefore);
                // The last action takes the native notification with it; adding again makes a new one.
                view.RemoveRenderNotification(RenderNotificationKey.Position, onSecond);
                view.AddRenderNotification(RenderNotificationKey.Position, onFirst);
                secondBefore = second;
                Driver.Wait(100);
                // second no longer moves, so removing the last action also stopped the native
                // notification; first counts again through the new notification made when it was
                // re-added.
                Assert.Equal(secondBefore, second);
                Assert.True(first > firstBefore);
            });
        }
    }
}
