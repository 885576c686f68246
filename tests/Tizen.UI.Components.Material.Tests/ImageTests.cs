/*
 * Exercises the Material image views on small files written to the temp folder. It covers when a
 * still image loads, AnimatedImage built from a frame list or from a GIF, and LottieImage's play,
 * pause, stop, repeat and marker handling. It also covers SelectableLottieImage's selection
 * ranges. Each test writes its file before MaterialTest.Run and deletes it afterwards, and the
 * helpers at the end write just enough PNG, GIF or lottie content for the size and frame count to
 * be read.
 */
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
        public void ImageLoadsItsUrlAtTheNextLayoutAndAnInMemoryOneAtOnce()
        {
            string path = TempFile("png", Png(16, 8));
            MaterialTest.Run(app =>
            {
                var image = new ReadyImage(path);
                Window.Default.DefaultLayer.Add(image);
                // Ready counts OnResourceLoad calls: there are none right after Add, and one after
                // the 50 ms wait lets a layout run.
                Assert.Equal(0, image.Ready);
                Driver.Wait(50);
                Assert.Equal(1, image.Ready);
                // The natural size is the width and height that Png wrote into the file, 16x8.
                Assert.Equal(new Size(16, 8), image.NaturalSize);

                image.ResourceUrl = "enbuf://frame";
                Assert.Contains("url=enbuf://frame", Driver.Dump());
            });
            File.Delete(path);
        }

        [Fact]
        public void AnimatedImagePlaysItsFramesPausesStopsAndEndsAfterItsRepeats()
        {
            string path = TempFile("png", Png(16, 8));
            MaterialTest.Run(app =>
            {
                // Four copies of one file make four frames, and RepeatCount 2 plays the list
                // through twice.
                var image = new AnimatedImage(new[] { path, path, path, path }) { RepeatCount = 2 };
                Window.Default.DefaultLayer.Add(image);
                Driver.Wait(50);
                Assert.Equal(4, image.TotalFrame);
                Assert.Equal(new Size(16, 8), image.NaturalSize);

                image.Play();
                Driver.Wait(250);  // a frame each 100 ms
                image.Pause();
                int paused = image.CurrentFrame;
                // At one frame every 100 ms, 250 ms of play leaves the image between frames 1 and
                // 3. Pausing freezes it there, so 300 ms later the frame is unchanged.
                Assert.InRange(paused, 1, 3);
                Driver.Wait(300);
                Assert.Equal(paused, image.CurrentFrame);

                image.Play();  // the rest of the first round and a second, then it stays on the last frame
                Driver.Wait(1000);
                // Frame 3 is the last of frames 0 to 3; after the second round the image stays on
                // it instead of wrapping back to 0.
                Assert.Equal(3, image.CurrentFrame);
                Driver.Wait(200);
                Assert.Equal(3, image.CurrentFrame);

                image.Play();
                Driver.Wait(150);
                image.Stop();
                int stopped = image.CurrentFrame;
                // Stop freezes the current frame instead of going back to 0: after 150 ms it is at
                // 1 or 2, and 300 ms later it has not moved.
                Assert.InRange(stopped, 1, 2);
                Driver.Wait(300);
                Assert.Equal(stopped, image.CurrentFrame);
            });
            File.Delete(path);
        }

        [Fact]
        public void AnimatedGifLoopsByDefaultAndPlaysAgainWhenShown()
        {
            string path = TempFile("gif", Gif(3));
            MaterialTest.Run(app =>
            {
                var image = new AnimatedImage(path);
                Window.Default.DefaultLayer.Add(image);
                Driver.Wait(50);
                Assert.Equal(3, image.TotalFrame);
                Assert.True(image.IsLooping);

                image.Play();
                Driver.Wait(700);
                int frame = image.CurrentFrame;
                Driver.Wait(100);
                Assert.NotEqual(frame, image.CurrentFrame);

                image.Stop();
                image.IsVisible = false;
                // Hiding and then showing the stopped image starts it playing again, as the frame
                // changing below shows.
                image.IsVisible = true;
                frame = image.CurrentFrame;
                Driver.Wait(100);
                Assert.NotEqual(frame, image.CurrentFrame);
            });
            File.Delete(path);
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
                // 300 ms at 30 frames a second is about frame 9; the range 5 to 15 allows for
                // frame timing.
                Assert.InRange(paused, 5, 15);
                Driver.Wait(300);
                Assert.Equal(AnimationState.Paused, lottie.PlayState);
                Assert.Equal(paused, lottie.CurrentFrame);

                // RepeatCount is 1 by default: the animation plays once, then stops on its last frame.
                lottie.Play();
                Driver.Wait(1500);
                // From the paused frame the rest plays within 1500 ms. Finished fires once, and
                // the view stops on frame 29, the last of frames 0 to 29.
                Assert.Equal(1, finished);
                Assert.Equal(AnimationState.Stopped, lottie.PlayState);
                Assert.Equal(29, lottie.CurrentFrame);

                lottie.Play(10, 20);
                Driver.Wait(100);
                lottie.Stop();
                Driver.Wait(600);
                // Stopping before the 10 to 20 range ends raises no Finished, so the count stays
                // at 1.
                Assert.Equal(1, finished);
                Assert.Equal(AnimationState.Stopped, lottie.PlayState);

                lottie.RepeatCount = 2;
                lottie.Play(10, 20);
                Driver.Wait(200);
                Assert.Equal(1, finished);
                Driver.Wait(800);
                Assert.Equal(2, finished);
                // Each round of the 10 to 20 range takes about 0.37 s at 30 fps, so two rounds
                // have not ended after 200 ms but have after 1000 ms. Finished fires once for both
                // rounds, and play ends on frame 20.
                Assert.Equal(20, lottie.CurrentFrame);
            });
            File.Delete(path);
        }

        [Fact]
        public void ALottieImagePlayedByAMarkerItsContentLacksPlaysFromFrameZero()
        {
            string path = LottieFile();
            MaterialTest.Run(app =>
            {
                var lottie = new LottieImage(path);
                Window.Default.DefaultLayer.Add(lottie);
                Driver.Wait(50);
                // The lottie content has no markers, so "intro" matches none; play still starts,
                // from frame 0.
                lottie.Play("intro");
                Assert.Equal(0, lottie.CurrentFrame);
                Assert.Equal(AnimationState.Playing, lottie.PlayState);
            });
            File.Delete(path);
        }

        [Fact]
        public void SelectableLottieImagePlaysTheSelectionRangesOrJumpsToTheirEnd()
        {
            string path = LottieFile();
            MaterialTest.Run(app =>
            {
                // The first range, 0 to 14, belongs to the selected state and the second, 15 to
                // 29, to the deselected one, as the asserts below show.
                var icon = new SelectableLottieImage(path, new ClosedRange<int>(0, 14), new ClosedRange<int>(15, 29));
                int finished = 0;
                icon.Finished += (s, e) => finished++;
                Window.Default.DefaultLayer.Add(icon);
                Driver.Wait(50);

                // With the second argument true, the range 0 to 14 plays: it is mid-range after
                // 200 ms, and Finished has fired with the view on frame 14 by 800 ms.
                icon.SetSelection(true, true);
                Driver.Wait(200);
                Assert.Equal(AnimationState.Playing, icon.PlayState);
                Assert.InRange(icon.CurrentFrame, 1, 13);
                Driver.Wait(600);
                Assert.Equal(1, finished);
                Assert.Equal(14, icon.CurrentFrame);

                // With the second argument false nothing plays: the view stops at once on 29, the
                // end of the deselected range.
                icon.SetSelection(false, false);
                Driver.Wait(100);
                Assert.Equal(AnimationState.Stopped, icon.PlayState);
                Assert.Equal(29, icon.CurrentFrame);
            });
            File.Delete(path);
        }

        private class ReadyImage(string url) : Image(url)
        {
            public int Ready { get; private set; }

            protected override void OnResourceLoad() => Ready++;
        }

        private static string TempFile(string extension, byte[] content)
        {
            string path = Path.Combine(Path.GetTempPath(), $"mat_{Guid.NewGuid():N}.{extension}");
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>The signature and IHDR chunk of a PNG.</summary>
        private static byte[] Png(int width, int height)
        {
            var png = new List<byte> { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' };
            // ReverseEndianness flips the int so that, on a little-endian machine, BitConverter
            // emits it most significant byte first, the order PNG stores it in.
            png.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(width)));
            png.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(height)));
            return png.ToArray();
        }

        /// <summary>An 8x8 GIF without colour tables: per frame a graphic control extension and an image of one data byte.</summary>
        private static byte[] Gif(int frames)
        {
            var gif = new List<byte> { (byte)'G', (byte)'I', (byte)'F', (byte)'8', (byte)'9', (byte)'a', 8, 0, 8, 0, 0, 0, 0 };
            for (int i = 0; i < frames; i++)
            {
                // This block is appended once per frame, so frames sets the frame count that is
                // read back, 3 in the GIF test.
                gif.AddRange(new byte[] { 0x21, 0xF9, 4, 0, 10, 0, 0, 0, 0x2C, 0, 0, 0, 0, 8, 0, 8, 0, 0, 2, 1, 0, 0 });
            }
            gif.Add(0x3B);
            return gif.ToArray();
        }
    }
}
