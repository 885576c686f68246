namespace Tizen.UI
{
    /// <summary>
    /// How a text field hides what is typed (password input).
    /// </summary>
    public enum HiddenInputMode
    {
        /// <summary>Nothing is hidden.</summary>
        None = 0,

        /// <summary>Every character is hidden.</summary>
        AlwaysHidden = 1,

        /// <summary>Every character is hidden, the last typed one too.</summary>
        NoLastHint = 2,

        /// <summary>The last typed character shows for a while, then is hidden.</summary>
        VisibleInDuration = 3,
    }
}
