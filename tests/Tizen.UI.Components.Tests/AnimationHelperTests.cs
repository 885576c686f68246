/*
 * Exercises the animation helpers. The typed extension methods queue property animations on one
 * Animation that Play starts together. UIAnimation hands an interpolated value to a callback each
 * frame along a bezier curve. The tests sample current values partway through and after the end.
 * Values without a view property, such as the shadow blur, are read from the driver's text dump of
 * rendered attributes.
 */
using Tizen.UI.Components;
using Tizen.UI.Components.Animations;

namespace Tizen.UI.Tests
{
    public class AnimationHelperTests
    {
        [Fact]
        public void TypedHelpersAnimateTheViewAndUIAnimationRunsOnABezierCurve()
        {
            UITest.Run(app =>
            {
                var view = new View { Width = 100, Height = 100 };
                Window.Default.DefaultLayer.Add(view);
                var animation = new Animation();
                // Each Animate(view) call returns a builder, and each helper returns the Animation
                // again, so the calls chain. All four share one timeline.
                animation.Animate(view).OpacityTo(0, 1000)
                    .Animate(view).ScaleTo(new Size(2, 3), 1000)
                    .Animate(view).PositionTo(100, 200, 1000)
                    .Animate(view).WidthTo(300, 500, delay: 500);
                animation.Play();
                Driver.Wait(500);
                // At 500 ms the opacity and position are about half way. The width's 500 ms delay
                // means it has barely left 100.
                Assert.InRange(view.CurrentOpacity, 0.3f, 0.7f);
                Assert.InRange(view.CurrentPosition.Y, 60, 140);
                Assert.InRange(view.CurrentSize.Width, 100, 110);
                // At 1100 ms every animation has ended, including the delayed width animation,
                // which ends at 1000 ms.
                Driver.Wait(600);
                Assert.Equal(0, view.CurrentOpacity, 2);
                Assert.Equal(new Size(2, 3), view.CurrentScale);
                Assert.Equal(new Point(100, 200), view.CurrentPosition);
                Assert.Equal(300, view.CurrentSize.Width, 1);

                // A frame-by-frame animation: an ease-out curve runs ahead of linear time; a commit
                // under the same owner and name aborts the one running there.
                var values = new List<float>();
                var log = new List<string>();
                // With control points (0,0) and (0.2,1) the curve rises fast early. The values go
                // to values.Add, and the last argument runs once when the animation finishes.
                var easeOut = new UIAnimation(values.Add, 0, 100, new Bezier(new Point(0, 0), new Point(0.2f, 1)), () => log.Add("finished"));
                // A 16 ms rate over 320 ms gives 20 steps. onFinished receives the final value and
                // whether the animation was aborted.
                easeOut.Commit(view, "move", 16, 320, onFinished: (value, aborted) => log.Add($"{value} {aborted}"));
                Driver.Wait(160);
                // About ten 16 ms frames fit in 160 ms, and the ease-out puts the value at 60..90
                // rather than near 50.
                Assert.InRange(values.Count, 9, 11);
                Assert.InRange(values[^1], 60, 90);
                Driver.Wait(200);
                Assert.Equal(20, values.Count);
                // The constructor's finished action runs before the commit's onFinished.
                Assert.Equal(new[] { "finished", "100 False" }, log);

                new UIAnimation(v => { }, 0, 1).Commit(view, "move", length: 1000, onFinished: (value, aborted) => log.Add($"first {aborted}"));
                Driver.Wait(100);
                // Committing under the same owner and name "move" ends the 1000 ms animation at
                // once, so its onFinished has already logged aborted True.
                new UIAnimation(v => view.TranslateY(v), 0, 1).Commit(view, "move");
                Assert.Equal("first True", log[^1]);
            });
        }

        [Fact]
        public void ColourCornerAndShadowHelpersAnimateTheirProperties()
        {
            UITest.Run(app =>
            {
                var label = new TextView { Text = "Hi", TextColor = Color.Black };
                label.SetShadow(new Shadow { Color = Color.Black, BlurRadius = 4 });
                Window.Default.DefaultLayer.Add(label);
                var animation = new Animation();
                // Six helpers on one label run together over 500 ms.
                animation.Animate(label).ColorTo(new Color(0, 1, 0, 0.5f), 500)
                    .Animate(label).TextColorTo(new Color(1, 0, 0, 1), 500)
                    .Animate(label).CornerSquarenessTo(new CornerRadius(0.5f), 500)
                    .Animate(label).BoxShadowBlurRadiusBy(6, 500)
                    .Animate(label).BoxShadowOpacityTo(0.5f, 500)
                    .Animate(label).BoxShadowOffsetTo(0, 16, 500);
                animation.Play();
                Driver.Wait(250);
                var blur = float.Parse(System.Text.RegularExpressions.Regex.Match(Driver.Dump(), "shadowBlur=([0-9.]+)").Groups[1].Value);
                // BoxShadowBlurRadiusBy adds 6 to the starting blur of 4, so the blur ends at 10
                // and reads between 5 and 9 at 250 ms.
                Assert.InRange(blur, 5, 9);
                Driver.Wait(300);
                Assert.Equal(new Color(0, 1, 0, 0.5f), label.MultipliedColor);
                Assert.Equal(new Color(1, 0, 0, 1), label.TextColor);
                // The dump shows the end values: half-alpha green, shadow alpha halved to 80, blur
                // 10, offset (0,16) and squareness 0.5 on every corner.
                Assert.Contains("color=#00ff0080 shadow=#00000080 shadowBlur=10 shadowOffset=(0,16) squareness=(0.5,0.5,0.5,0.5) text=\"Hi\" fontSize=0 textColor=#ff0000ff", Driver.Dump());
            });
        }
    }
}
