using Tizen.UI.Components.Material;

namespace Tizen.UI.Components.Material.Tests
{
    public class ImageTests
    {
        /// <summary>A lottie file of 30 frames at 30 frames a second (one second).</summary>
        private static string LottieFile()
        {
            string path = Path.Combine(Path.GetTempPath(), $"mat_{Guid.NewGuid():N}.json");
            File.WriteAllText(path, "{\"v\":\"5.7.4\",\"fr\":30,\"ip\":0,\"op\":30,\"w\":48,\"h\":48,\"layers\":[]}");
            return path;
        }

        [Fact]
        public void LottieImagePlaysPausesStopsAndRaisesFinishedOnce()
        {
            string path = LottieFile();
            MaterialTest.Run(app =>
            {
                var lottie = new LottieImage(path);
                int finished = 0;
                lottie.Finished += (s, e) => finished++;
                Window.Default.DefaultLayer.Add(lottie);
                Driver.Wait(50);
                lottie.Play();
                Driver.Wait(300);
                Assert.Equal(30, lottie.TotalFrame);
                Assert.Equal(AnimationState.Playing, lottie.PlayState);
                lottie.Pause();
                int paused = lottie.CurrentFrame;
                Assert.InRange(paused, 5, 15);
                Driver.Wait(300);
                Assert.Equal(AnimationState.Paused, lottie.PlayState);
                Assert.Equal(paused, lottie.CurrentFrame);

                // RepeatCount is 1 by default: the animation plays once, then stops on its last frame.
                lottie.Play();
                Driver.Wait(1500);
                Assert.Equal(1, finished);
                Assert.Equal(AnimationState.Stopped, lottie.PlayState);
                Assert.Equal(29, lottie.CurrentFrame);

                lottie.Play(10, 20);
                Driver.Wait(100);
                lottie.Stop();
                Driver.Wait(600);
                Assert.Equal(1, finished);
                Assert.Equal(AnimationState.Stopped, lottie.PlayState);

                lottie.RepeatCount = 2;
                lottie.Play(10, 20);
                Driver.Wait(200);
                Assert.Equal(1, finished);
                Driver.Wait(800);
                Assert.Equal(2, finished);
                Assert.Equal(20, lottie.CurrentFrame);
            });
            File.Delete(path);
        }

        [Fact]
        public void SelectableLottieImagePlaysTheSelectionRangesOrJumpsToTheirEnd()
        {
            string path = LottieFile();
            MaterialTest.Run(app =>
            {
                var icon = new SelectableLottieImage(path, new ClosedRange<int>(0, 14), new ClosedRange<int>(15, 29));
                int finished = 0;
                icon.Finished += (s, e) => finished++;
                Window.Default.DefaultLayer.Add(icon);
                Driver.Wait(50);

                icon.SetSelection(true, true);
                Driver.Wait(200);
                Assert.Equal(AnimationState.Playing, icon.PlayState);
                Assert.InRange(icon.CurrentFrame, 1, 13);
                Driver.Wait(600);
                Assert.Equal(1, finished);
                Assert.Equal(14, icon.CurrentFrame);

                icon.SetSelection(false, false);
                Driver.Wait(100);
                Assert.Equal(AnimationState.Stopped, icon.PlayState);
                Assert.Equal(29, icon.CurrentFrame);
            });
            File.Delete(path);
        }
    }
}
