namespace Tizen.UI
{
    /// <summary>
    /// One state of a view for accessibility. Each member is one bit of the states mask.
    /// </summary>
    [System.Flags]
    public enum AccessibilityState : uint
    {
        Enabled = 1u << 0,
        Checked = 1u << 1,
        Selected = 1u << 2,
    }
}
