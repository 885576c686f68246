namespace Tizen.UI
{
    /// <summary>
    /// The direction of a mouse wheel.
    /// </summary>
    public enum WheelDirection
    {
        Vertical = 0,
        Horizontal = 1,
    }
}
