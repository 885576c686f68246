/*
 * Plays a slideshow of the bound photos. It starts at CurrentImage, visits each photo once and
 * then pops the page. The constructor copies ItemsSource into imageList and picks the dissolve or
 * fade-out routine from Effect, and both routines take their timing from Speed. The dissolve
 * routine swaps sources between two Image controls, CurrentThumbnail and NextThumbnail, across
 * chained animations; the fade-out routine uses CurrentThumbnail alone. The back key stops either
 * routine, and FinalizePage writes the photo left on screen back into CurrentImage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TVMediaHub.Tizen.Controls;
using TVMediaHub.Tizen.DataModels;
using TVMediaHub.Tizen.Utils;
using TVMediaHub.Tizen.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TVMediaHub.Tizen.Views
{
    public partial class ImageViewerSlideShow : ContentPageEx
    {
        /// <summary>
        /// If nothing sets them, Speed is Normal and Effect is Dissolve. The slideshow reads all
        /// four properties once, in the constructor.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(propertyName: "ItemsSource",
            returnType: typeof(IEnumerable<ImageViewerInfomation>),
            declaringType: typeof(ImageViewerSlideShow),
            defaultValue: default(IEnumerable<ImageViewerInfomation>),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty SpeedProperty = BindableProperty.Create(propertyName: "Speed",
            returnType: typeof(SlideShowSpeed),
            declaringType: typeof(ImageViewerSlideShow),
            defaultValue: SlideShowSpeed.Normal,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty EffectProperty = BindableProperty.Create(propertyName: "Effect",
            returnType: typeof(SlideShowEffect),
            declaringType: typeof(ImageViewerSlideShow),
            defaultValue: SlideShowEffect.Dissolve,
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty CurrentImageProperty = BindableProperty.Create(propertyName: "CurrentImage",
            returnType: typeof(ImageViewerInfomation),
            declaringType: typeof(ImageViewerSlideShow),
            defaultValue: default(ImageViewerInfomation),
            defaultBindingMode: BindingMode.OneWay);

        public IEnumerable<ImageViewerInfomation> ItemsSource
        {
            get { return (IEnumerable<ImageViewerInfomation>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public SlideShowSpeed Speed
        {
            get { return (SlideShowSpeed)GetValue(SpeedProperty); }
            set { SetValue(SpeedProperty, value); }
        }

        public SlideShowEffect Effect
        {
            get { return (SlideShowEffect)GetValue(EffectProperty); }
            set { SetValue(EffectProperty, value); }
        }

        public ImageViewerInfomation CurrentImage
        {
            get { return (ImageViewerInfomation)GetValue(CurrentImageProperty); }
            set { SetValue(CurrentImageProperty, value); }
        }

        private List<ImageViewerInfomation> imageList = new List<ImageViewerInfomation>();

        /// <summary>
        /// The flag is static, so every instance shares it. InitializePage clears it, and both
        /// slideshow routines check it so they stop after the back key.
        /// </summary>
        private static bool isBackKeyPressed = false;

        public ImageViewerSlideShow()
        {
            BindingContext = ImageTabViewModelLocator.ViewModel;
            InitializeComponent();
            // Aborting "SlideAnimation" ends the dissolve chain, because each step's callback gets
            // IsCanceled true. The flag also stops the fade-out loop and a dissolve that has not
            // reached its first step yet.
            OnBackButtonPressedHandler += (s, e) =>
            {
                this.AbortAnimation("SlideAnimation");
                isBackKeyPressed = true;

                App.AppMainPage.PopAsync();
            };
            // The slideshow starts from the constructor, after the binding context is set and
            // InitializeComponent has run. A null ItemsSource makes the foreach throw.
            ViewSlideShow();
        }

        protected override void InitializePage()
        {
            isBackKeyPressed = false;
        }

        protected override void FinalizePage()
        {
            CurrentThumbnail.CancelAnimations();
            NextThumbnail.CancelAnimations();

            // Source was assigned from a file path string, so it is read back as a FileImageSource
            // and matched by path. Find gives null if no photo matches.
            CurrentImage = imageList.Find(x =>
            {
                return x.FilePath.Equals((CurrentThumbnail.Source as FileImageSource).File);
            });
            imageList.Clear();
        }

        private void ViewSlideShow()
        {
            foreach (ImageViewerInfomation image in ItemsSource)
            {
                imageList.Add(image);
            }

            // If the list is empty, or Effect is neither Dissolve nor FadeOut, nothing plays and
            // the page stays open.
            if (imageList.Count > 0)
            {
                if (Effect.Equals(SlideShowEffect.Dissolve))
                {
                    DissolveSlideShow();
                }
                else if (Effect.Equals(SlideShowEffect.FadeOut))
                {
                    FadeoutSlideShow();
                }
            }
        }

        /// <summary>
        /// Slow gives 4000 ms, Normal 2000 ms and Fast 1000 ms.
        /// </summary>
        private int GetDelayTimeBySpeedOption()
        {
            int delayMs = 2000;
            switch (Speed)
            {
                case SlideShowSpeed.Slow:
                    delayMs *= 2;
                    break;
                case SlideShowSpeed.Normal:
                    break;
                case SlideShowSpeed.Fast:
                    delayMs /= 2;
                    break;
            }
            return delayMs;
        }

        async void DissolveSlideShow()
        {
            int delayMs = GetDelayTimeBySpeedOption();
            // Each dissolve step lasts half the speed delay; Normal gives 1000 ms.
            uint animeDelayMs = Convert.ToUInt32(delayMs / 2.0);

            // CurrentImage must be an element of imageList. If it is not, IndexOf gives -1 and the
            // lookup throws.
            int index = imageList.IndexOf(CurrentImage);
            CurrentThumbnail.Source = imageList[index].FilePath;
            await CurrentThumbnail.FadeTo(1, 1000);

            DbgPort.D(imageList.Count.ToString());
            // The following photo wraps to the first when the current photo is the last.
            // NextThumbnail is made visible at once.
            NextThumbnail.Source = imageList[(index + 1) % imageList.Count].FilePath;
            await NextThumbnail.FadeTo(1, 0);

            await Task.Delay(delayMs);

            if (!isBackKeyPressed)
            {
                DissolveSlideShowAnimation(index, animeDelayMs);
            }
        }

        private void DissolveSlideShowAnimation(int index, uint delay)
        {
            // Both layers start at index and index+1, so index only grows; modulo keeps each
            // lookup inside the list, wrapping past the last photo. The show ends once the photo
            // on screen is the last of Count photos counted from the selected one.
            if (index - imageList.IndexOf(CurrentImage) >= imageList.Count - 1)
            {
                App.AppMainPage.PopAsync();
                return;
            }

            DbgPort.D("Step 1");
            // One cycle has four steps. It zooms over delay, then zooms on while fading
            // CurrentThumbnail out over delay, then waits delay/2 twice. With Normal that is
            // 1000+1000+500+500 = 3000 ms per photo.
            this.Animate("SlideAnimation", (value) =>
            {
                CurrentThumbnail.Scale = 1 + 0.05 * value;
            }, Convert.ToUInt32(16), delay, null, (value, IsCanceled) =>
            {
                if (!IsCanceled)
                {
                    DbgPort.D("Step 2");
                    this.Animate("SlideAnimation", (value2) =>
                    {
                        CurrentThumbnail.Scale = 1.05 + (0.05 * value2);
                        CurrentThumbnail.Opacity = 1 - (1 * value2);
                    }, Convert.ToUInt32(16), delay, null, (value2, IsCanceled2) =>
                    {
                        if (!IsCanceled2)
                        {
                            DbgPort.D("Step 3");
                            CurrentThumbnail.Scale = 1;
                            // NextThumbnail already holds index+1, so after the fade
                            // CurrentThumbnail takes that photo and returns to full scale.
                            CurrentThumbnail.Source = imageList[(index + 1) % imageList.Count].FilePath;

                            this.Animate("SlideAnimation", (value3) =>
                            {

                            }, Convert.ToUInt32(16), delay / Convert.ToUInt32(2), null, (value3, IsCanceled3) =>
                            {
                                if (!IsCanceled3)
                                {
                                    DbgPort.D("Step 4");

                                    CurrentThumbnail.Opacity = 1;
                                    NextThumbnail.Opacity = 0;
                                    // CurrentThumbnail is back at full opacity with the new photo,
                                    // so NextThumbnail is hidden while it loads the photo after
                                    // that.
                                    NextThumbnail.Source = imageList[(index + 2) % imageList.Count].FilePath;

                                    this.Animate("SlideAnimation", (value4) =>
                                    {

                                    }, Convert.ToUInt32(16), delay / Convert.ToUInt32(2), null, (value4, IsCanceled4) =>
                                    {
                                        if (!IsCanceled4)
                                        {
                                            NextThumbnail.Opacity = 1;

                                            // Each step's completion callback starts the next
                                            // step, so the shared animation name is reused one
                                            // step after another.
                                            DissolveSlideShowAnimation(index+1, delay);
                                        }
                                    });
                                }
                            });
                        }
                    });
                }
            });
        }

        async void FadeoutSlideShow()
        {
            int delayMs = GetDelayTimeBySpeedOption();

            int index = imageList.IndexOf(CurrentImage);
            CurrentThumbnail.Source = imageList[index % imageList.Count].FilePath;
            // Each pass fades in over delayMs, holds for delayMs/4 and fades out over delayMs;
            // with Normal that is 4500 ms per photo.
            for (int i = 1; i < imageList.Count+1; ++i)
            {
                await CurrentThumbnail.FadeTo(1, Convert.ToUInt32(delayMs));
                await Task.Delay(delayMs / 4);
                await CurrentThumbnail.FadeTo(0, Convert.ToUInt32(delayMs));

                if (isBackKeyPressed)
                {
                    return;
                }

                // On the last pass, i equals Count, so the source wraps back to the start photo.
                // FinalizePage then reads that photo. Example: with 3 photos from index 1, the
                // order is 1, 2, 0, then 1 again.
                CurrentThumbnail.Source = imageList[(index + i) % imageList.Count].FilePath;
            }
            App.AppMainPage.PopAsync();
        }

        #region for post animation

        /// <summary>
        /// Both overrides are empty, so this page runs no show or hide animation of its own.
        /// </summary>
        public override void RunHideAnimation()
        {
        }


        public override void RunShowAnimation()
        {
        }
        #endregion

    }
}
