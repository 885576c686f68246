namespace Tizen.UI
{
    /// <summary>
    /// The keys of the input filter map of a text field or editor; each holds a regular expression
    /// of the characters to accept or to reject.
    /// </summary>
    public enum InputFilterType
    {
        AcceptedCharacters = 0,
        ExcludedCharacters = 1,
    }
}
