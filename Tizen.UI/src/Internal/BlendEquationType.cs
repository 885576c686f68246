namespace Tizen.UI.Internal
{
    /// <summary>
    /// How a renderer combines source and destination colours.
    /// </summary>
    public enum BlendEquationType
    {
        Add = 0,
        Subtract = 1,
        ReverseSubtract = 2,
        Min = 3,
        Max = 4,
    }
}
