namespace TVMediaHub.Tizen.DataModels
{
    /// <summary>
    /// A photo shown in the image viewer.
    /// </summary>
    public class ImageViewerInfomation
    {
        public string FilePath { get; set; }
    }
}
