namespace Tizen.UI
{
    /// <summary>
    /// The mouse button of a touch point made by a mouse.
    /// </summary>
    public enum MouseButton
    {
        None = 0,
        Primary = 1,
        Secondary = 2,
        Tertiary = 3,
    }
}
