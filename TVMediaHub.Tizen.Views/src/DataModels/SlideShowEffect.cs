namespace TVMediaHub.Tizen.DataModels
{
    /// <summary>
    /// How the slideshow passes from one photo to the next.
    /// </summary>
    public enum SlideShowEffect
    {
        Dissolve,
        FadeOut,
    }
}
