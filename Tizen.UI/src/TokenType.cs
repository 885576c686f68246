namespace Tizen.UI
{
    /// <summary>
    /// The kind of a token table.
    /// </summary>
    public enum TokenType
    {
        Color,
    }
}
