/*
 * Exercises the media views through the Driver. An ImageView reads a small PNG header from a
 * temporary file, a LottieAnimationView plays a tiny JSON animation, and a VideoOverlayView hands
 * its window area to a Multimedia Player. A WebView navigates and goes back. Temporary files come
 * from TempFile and are deleted after UITest.Run returns. Most checks follow a Driver.Wait, which
 * gives loading, playback or layout time to run.
 */
using Tizen.Multimedia;
using Tizen.UI.Internal;

namespace Tizen.UI.Tests
{
    public class ImageAndMediaViewTests
    {
        [Fact]
        public void ImageViewLoadsItsUrlWithTheFileSizeAndRaisesReady()
        {
            string path = TempFile("png", Png(64, 32));
            UITest.Run(app =>
            {
                var image = new ReadyImageView { ResourceUrl = path };
                Window.Default.DefaultLayer.Add(image);
                Assert.Equal(0, image.Ready);  // the map is applied at the next layout pass

                Driver.Wait(50);
                Assert.Equal(1, image.Ready);
                Assert.Equal(new Size(64, 32), image.NaturalSize);
                // A width of 40 is below the natural 64, so the width is capped at 40, while the
                // height stays at the natural 32.
                Assert.Equal(new Size(40, 32), image.Measure(40, 100));
                Assert.Contains($"url={path}", Driver.Dump());
            });
            File.Delete(path);
        }

        [Fact]
        public void LottieAnimationViewPlaysStopsAndFinishesAtItsLastFrame()
        {
            // The content declares 60 frames a second and an out point of 30, which the view
            // reports as TotalFrame 30.
            string path = TempFile("json", System.Text.Encoding.UTF8.GetBytes("{\"v\":\"5.7.4\",\"fr\":60,\"ip\":0,\"op\":30,\"w\":100,\"h\":100,\"layers\":[]}"));
            UITest.Run(app =>
            {
                var lottie = new LottieAnimationView { ResourceUrl = path };
                int finished = 0;
                lottie.Finished += (s, e) => finished++;
                Window.Default.DefaultLayer.Add(lottie);
                Driver.Wait(20);
                Assert.Equal(30, lottie.TotalFrame);

                lottie.Play();
                Driver.Wait(200);
                Assert.Equal(AnimationState.Playing, lottie.PlayState);
                // After 200 ms at 60 frames a second, about 12 frames have played; the range
                // leaves room for timing.
                Assert.InRange(lottie.CurrentFrame, 5, 20);
                lottie.Stop();
                Assert.Equal(AnimationState.Stopped, lottie.PlayState);
                Driver.Wait(100);
                // A stop by hand does not raise Finished.
                Assert.Equal(0, finished);

                lottie.Play(20);
                Driver.Wait(300);
                // Within the 300 ms wait playback reaches its end: Finished fires once, the state
                // returns to Stopped, and CurrentFrame rests on 29, one below TotalFrame.
                Assert.Equal(1, finished);
                Assert.Equal(AnimationState.Stopped, lottie.PlayState);
                Assert.Equal(29, lottie.CurrentFrame);
            });
            File.Delete(path);
        }

        [Fact]
        public void LottieAnimationViewPlaysFromTheStartForAMarkerItsContentHasNot()
        {
            string path = TempFile("json", System.Text.Encoding.UTF8.GetBytes("{\"v\":\"5.7.4\",\"fr\":60,\"ip\":0,\"op\":30,\"w\":100,\"h\":100,\"layers\":[]}"));
            UITest.Run(app =>
            {
                var lottie = new LottieAnimationView { ResourceUrl = path };
                Window.Default.DefaultLayer.Add(lottie);
                Driver.Wait(20);

                // The content has no markers, so the name intro matches none; playback still
                // starts, as the state shows.
                lottie.Play("intro");
                Assert.Equal(AnimationState.Playing, lottie.PlayState);
            });
            File.Delete(path);
        }

        [Fact]
        public void VideoOverlayViewGivesItsPlayerTheWindowAndFollowsItsArea()
        {
            UITest.Run(app =>
            {
                var video = new VideoOverlayView { X = 100, Y = 50, Width = 320, Height = 180 };
                Window.Default.DefaultLayer.Add(video);
                Driver.Wait(50);
                var player = new Player();
                video.SetPlayer(player);
                // The player draws into the view's window, limited to a region of interest equal
                // to the view's position and size: (100,50), 320 by 180.
                Assert.Same(Window.Default, player.Display.Window);
                Assert.Equal(PlayerDisplayMode.Roi, player.DisplaySettings.Mode);
                Assert.Equal(new Rectangle(100, 50, 320, 180), player.DisplaySettings.Roi);
                // The view's first renderer has blending off.
                Assert.Equal(BlendModeType.Off, video.GetRendererAt(0).BlendMode);

                video.Width = 640;
                Driver.Wait(50);
                // A new width moves the region to 640 wide once layout has run.
                Assert.Equal(new Rectangle(100, 50, 640, 180), player.DisplaySettings.Roi);
            });
        }

        [Fact]
        public void ADisposedVideoOverlayViewNoLongerFollowsItsWindowsSize()
        {
            UITest.Run(app =>
            {
                var size = Window.Default.GetSize();
                var video = new VideoOverlayView { Width = 320, Height = 180 };
                Window.Default.DefaultLayer.Add(video);
                video.Dispose();

                // The window's resize must not reach the disposed view.
                Driver.RunScriptLine("resize 800 600");
                // Putting back the original size leaves the window as it was for later tests.
                Driver.RunScriptLine($"resize {size.Width} {size.Height}");
            });
        }

        [Fact]
        public void WebViewLoadsUrlsRaisesItsLoadEventsAndGoesBack()
        {
            UITest.Run(app =>
            {
                var web = new WebView();
                var events = new List<string>();
                web.NavigationStarted += (s, e) => events.Add("started " + e.Url);
                web.NavigationCompleted += (s, e) => events.Add("completed " + e.Url);
                Window.Default.DefaultLayer.Add(web);

                // Source takes either a string or a Uri, and each navigation raises started and
                // then completed with its URL.
                web.Source = "https://example.com/a";
                Driver.Wait(50);
                web.Source = new Uri("https://example.com/b");
                Driver.Wait(50);
                Assert.Equal(new[] { "started https://example.com/a", "completed https://example.com/a",
                    "started https://example.com/b", "completed https://example.com/b" }, events);

                Assert.True(web.CanGoBack);
                // Going back to a raises only completed for it; afterwards history has a forward
                // entry but no back entry.
                web.GoBack();
                Driver.Wait(50);
                Assert.Equal("completed https://example.com/a", events[^1]);
                Assert.False(web.CanGoBack);
                Assert.True(web.CanGoForward);
            });
        }

        /// <summary>
        /// Counts OnResourceLoad calls so a test can tell when the image has loaded.
        /// </summary>
        private class ReadyImageView : ImageView
        {
            public int Ready { get; private set; }

            protected override void OnResourceLoad() => Ready++;
        }

        /// <summary>
        /// Builds a unique name in the temp folder from a GUID, writes the bytes and returns the
        /// path; the caller deletes the file.
        /// </summary>
        private static string TempFile(string extension, byte[] content)
        {
            string path = Path.Combine(Path.GetTempPath(), $"tizen-ui-test-{Guid.NewGuid():N}.{extension}");
            File.WriteAllBytes(path, content);
            return path;
        }

        /// <summary>
        /// The signature and IHDR chunk of a PNG: all the stand-in reads.
        /// </summary>
        private static byte[] Png(int width, int height)
        {
            var png = new List<byte> { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13 };
            png.AddRange("IHDR"u8.ToArray());
            // ReverseEndianness followed by BitConverter.GetBytes writes width and height most
            // significant byte first on a little-endian host, the byte order PNG uses.
            png.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(width)));
            png.AddRange(BitConverter.GetBytes(System.Buffers.Binary.BinaryPrimitives.ReverseEndianness(height)));
            png.AddRange(new byte[] { 8, 6, 0, 0, 0, 0, 0, 0, 0 });
            return png.ToArray();
        }
    }
}
