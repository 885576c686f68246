namespace TVMediaHub.Tizen.DataModels
{
    /// <summary>
    /// How long the slideshow shows each photo.
    /// </summary>
    public enum SlideShowSpeed
    {
        Slow,
        Normal,
        Fast,
    }
}
