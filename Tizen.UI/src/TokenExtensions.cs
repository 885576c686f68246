namespace Tizen.UI
{
    /// <summary>
    /// Provides extensions methods for tokenized values.
    /// </summary>
    public static class TokenExtensions
    {
        /// <summary>
        /// Returns original color that the token refers to.
        /// </summary>
        public static Color ToRawColor(this Color color)
        {
            // Non-token colours, and any colour read before a table is set, pass through
            // unchanged.
            if (!color.IsToken || TokenManager.ColorTable == null)
            {
                return color;
            }

            // A token id missing from the table gives Color.Default.
            return TokenManager.ColorTable.TryGetValue(color.Id, out var value)
                ? color.CalculateTokenAlpha(value)
                : Color.Default;
        }
    }
}
