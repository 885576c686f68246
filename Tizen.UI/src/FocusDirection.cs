namespace Tizen.UI
{
    /// <summary>
    /// The direction keyboard focus moves in.
    /// </summary>
    public enum FocusDirection
    {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3,
    }
}
