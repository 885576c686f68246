namespace Tizen.UI
{
    /// <summary>
    /// How a window grabs a key.
    /// </summary>
    public enum KeyGrabMode
    {
        Topmost = 0,
        Shared = 1,
        OverrideExclusive = 2,
        Exclusive = 3,
    }
}
