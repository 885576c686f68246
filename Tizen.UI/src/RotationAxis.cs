namespace Tizen.UI
{
    /// <summary>
    /// The axis a view rotates around.
    /// </summary>
    public enum RotationAxis
    {
        X,
        Y,
        Z,
    }
}
