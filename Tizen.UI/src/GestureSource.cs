namespace Tizen.UI
{
    /// <summary>
    /// The input device that produced a gesture.
    /// </summary>
    public enum GestureSource
    {
        None = 0,
        Mouse = 1,
        Touch = 2,
        MouseWheel = 3,
    }
}
