namespace Tizen.UI
{
    /// <summary>
    /// Where text lines are broken.
    /// </summary>
    public enum LineBreakMode
    {
        /// <summary>Between words.</summary>
        Word = 0,

        /// <summary>Between any characters.</summary>
        Character = 1,
    }
}
