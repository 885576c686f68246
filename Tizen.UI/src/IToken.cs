namespace Tizen.UI
{
    /// <summary>
    /// A value that stands for an entry of a token table, named by <see cref="Id"/>.
    /// </summary>
    public interface IToken
    {
        /// <summary>
        /// The token name, or null when the value is not a token.
        /// </summary>
        string Id { get; }
    }
}
