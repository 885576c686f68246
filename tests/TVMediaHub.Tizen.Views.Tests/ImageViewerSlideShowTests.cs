using System.Diagnostics;
using TVMediaHub.Tizen.DataModels;
using TVMediaHub.Tizen.ViewModels;
using TVMediaHub.Tizen.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformStub;

namespace TVMediaHub.Tizen.Views.Tests
{
    public class ImageViewerSlideShowTests
    {
        private readonly List<ImageViewerInfomation> _photos =
            new[] { "a.jpg", "b.jpg", "c.jpg" }.Select(f => new ImageViewerInfomation { FilePath = f }).ToList();
        /// <summary>
        /// One entry per Source of the top image: ms since Start, file, and the opacity the image
        /// had at that moment.
        /// </summary>
        private readonly List<(long Ms, string File, double Opacity)> _shown = new();
        private ImageViewerSlideShow _page;

        /// <summary>Opens the show at Fast (1000 ms pace) and records each photo the top image takes.</summary>
        private void Start(SlideShowEffect effect, int current)
        {
            FormsPlatform.Init();
            FormsPlatform.LoadApplication(new App(new ContentPage()));
            var viewModel = ImageTabViewModelLocator.ViewModel;
            (viewModel.ImageList, viewModel.CurrentImage) = (_photos, _photos[current]);
            (viewModel.SlideShowSpeed, viewModel.SlideShowEffect) = (SlideShowSpeed.Fast, effect);
            var clock = Stopwatch.StartNew();
            _page = new ImageViewerSlideShow();
            var top = _page.FindByName<Image>("CurrentThumbnail");
            void Record() => _shown.Add((clock.ElapsedMilliseconds, ((FileImageSource)top.Source).File, top.Opacity));
            // The first entry is the photo the page is built with, so AssertShown leaves it out of
            // the opacity and pace checks.
            Record();
            top.PropertyChanged += (s, e) => { if (e.PropertyName == "Source") Record(); };
            App.AppMainPage.PushAsync(_page);
        }

        private bool Closed() => App.AppMainPage.CurrentPage != _page;

        /// <summary>Each later photo is put on the top image while it is faded out, one pace after the one before.</summary>
        private void AssertShown(string[] files, int paceMs)
        {
            Assert.Equal(files, _shown.Select(s => s.File));
            var later = _shown.Skip(1).ToList();
            Assert.All(later, s => Assert.Equal(0, s.Opacity));
            // Consecutive later entries must be a pace apart, 50 ms early to 700 ms late; at 1500
            // that allows gaps of 1450 to 2200 ms.
            Assert.All(later.Zip(later.Skip(1)), p => Assert.InRange(p.Second.Ms - p.First.Ms, paceMs - 50, paceMs + 700));
        }

        [Fact]
        public void DissolveStepsThroughThePhotosAndCloses()
        {
            Start(SlideShowEffect.Dissolve, current: 1);
            FormsPlatform.RunUntil(Closed);
            AssertShown(new[] { "b.jpg", "c.jpg", "a.jpg" }, 1500);
        }

        [Fact]
        public void FadeOutShowsEachPhotoOnceAndCloses()
        {
            Start(SlideShowEffect.FadeOut, current: 1);
            FormsPlatform.RunUntil(Closed);
            // FadeOut wraps around too, and puts the starting b on the top image once more before
            // closing.
            AssertShown(new[] { "b.jpg", "c.jpg", "a.jpg", "b.jpg" }, 2250);
        }

        [Fact]
        public void BackKeyStopsTheShowAndReportsThePhotoShown()
        {
            Start(SlideShowEffect.Dissolve, current: 0);
            FormsPlatform.RunUntil(() => _shown.Count == 2);
            App.AppMainPage.SendBackButtonPressed();
            // Runs the loop 1.5 s more, a full Dissolve pace, so a step the key did not stop would
            // have added an entry.
            var end = Environment.TickCount64 + 1500;
            FormsPlatform.RunUntil(() => Environment.TickCount64 > end);
            Assert.True(Closed());
            Assert.Equal(2, _shown.Count);
            // The view model is left on b, the photo shown when the key was pressed.
            Assert.Same(_photos[1], ImageTabViewModelLocator.ViewModel.CurrentImage);
        }
    }
}
