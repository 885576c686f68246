using System.Collections.Generic;
using TVMediaHub.Tizen.DataModels;

namespace TVMediaHub.Tizen.ViewModels
{
    /// <summary>
    /// The image tab's state that the slideshow shows: the photos, the photo to start from (and,
    /// once the show ends, where it stopped), and the speed and effect options.
    /// </summary>
    public class ImageTabViewModel
    {
        public IEnumerable<ImageViewerInfomation> ImageList { get; set; } = new List<ImageViewerInfomation>();

        public ImageViewerInfomation CurrentImage { get; set; }

        public SlideShowSpeed SlideShowSpeed { get; set; } = SlideShowSpeed.Normal;

        public SlideShowEffect SlideShowEffect { get; set; } = SlideShowEffect.Dissolve;
    }
}
