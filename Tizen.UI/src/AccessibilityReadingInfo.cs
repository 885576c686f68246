namespace Tizen.UI
{
    /// <summary>
    /// What a screen reader reads for a focused view. Bit flags; combine them.
    /// </summary>
    [System.Flags]
    public enum AccessibilityReadingInfo
    {
        Name = 1 << 0,
        Role = 1 << 1,
        Description = 1 << 2,
        State = 1 << 3,
    }
}
