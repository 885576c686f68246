namespace Tizen.UI.Layouts
{
    /// <summary>
    /// How a <see cref="GridLength"/> sizes a grid row or column.
    /// </summary>
    public enum GridUnitType
    {
        /// <summary>
        /// A fixed length.
        /// </summary>
        Absolute,
        /// <summary>
        /// The size of the largest child in the row or column.
        /// </summary>
        Auto,
        /// <summary>
        /// A share of the space left by the other rows or columns, weighted by the value.
        /// </summary>
        Star,
    }
}
