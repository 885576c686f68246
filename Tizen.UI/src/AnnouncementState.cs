namespace Tizen.UI
{
    /// <summary>
    /// How a screen reader announcement ended.
    /// </summary>
    public enum AnnouncementState
    {
        Stopped = 0,
        Cancelled = 1,
        Skipped = 2,
    }
}
