namespace Tizen.UI
{
    /// <summary>
    /// An action the screen reader asks a view to do. Read as an int from native memory.
    /// </summary>
    public enum AccessibilityAction
    {
        Activate = 0,
        Clear = 1,
        Increment = 2,
        Decrement = 3,
    }
}
