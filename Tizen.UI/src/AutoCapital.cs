namespace Tizen.UI
{
    /// <summary>
    /// Which letters the input method capitalises on its own.
    /// </summary>
    public enum AutoCapital
    {
        None = 0,
        Word = 1,
        Sentence = 2,
        AllCharacter = 3,

        /// <summary>The input method's default, which is <see cref="Sentence"/>.</summary>
        OnDefault = Sentence,
    }
}
