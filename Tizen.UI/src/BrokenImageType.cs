namespace Tizen.UI
{
    /// <summary>
    /// The size class of the image shown when an image fails to load.
    /// </summary>
    public enum BrokenImageType
    {
        Small = 0,
        Normal = 1,
        Large = 2,
    }
}
