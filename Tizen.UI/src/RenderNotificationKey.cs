namespace Tizen.UI
{
    /// <summary>
    /// The rendered property a render notification watches.
    /// </summary>
    public enum RenderNotificationKey
    {
        Size,
        Position,
        ScreenPosition,
        Scale,
        WorldScale,
        Opacity,
        Background,
    }
}
