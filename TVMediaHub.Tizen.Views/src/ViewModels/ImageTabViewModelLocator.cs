namespace TVMediaHub.Tizen.ViewModels
{
    /// <summary>
    /// Gives the views of the image tab their shared view model.
    /// </summary>
    public static class ImageTabViewModelLocator
    {
        public static ImageTabViewModel ViewModel { get; } = new ImageTabViewModel();
    }
}
