namespace Tizen.UI
{
    /// <summary>
    /// Extra data about the gesture source; for <see cref="GestureSource.MouseWheel"/> the wheel direction.
    /// </summary>
    public enum GestureSourceData
    {
        None = 0,
        Vertical = 1,
        Horizontal = 2,
    }
}
