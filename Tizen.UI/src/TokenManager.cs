namespace Tizen.UI
{
    /// <summary>
    /// Manages tokenized values.
    /// </summary>
    public static class TokenManager
    {
        private static ITokenTable<Color> s_colorTable;

        /// <summary>
        /// Gets color table. If color table is not set, returns null.
        /// </summary>
        public static ITokenTable<Color> ColorTable
        {
            get => s_colorTable;
        }

        /// <summary>
        /// Sets color table. The table is used to get token color when tokenized color applied.
        /// </summary>
        public static void SetTable<T>(TokenType type, ITokenTable<T> table)
        {
            // Only colour tables are stored. Other token types, and tables of any other element
            // type, are ignored. A null table also fails the type test, so it leaves the current
            // table in place.
            if (type == TokenType.Color && table is ITokenTable<Color> colorTable)
            {
                s_colorTable = colorTable;
            }
        }
    }
}
