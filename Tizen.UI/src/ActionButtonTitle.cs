namespace Tizen.UI
{
    /// <summary>
    /// The title of the action button of the input panel.
    /// </summary>
    public enum ActionButtonTitle
    {
        Default = 0,
        Done = 1,
        Go = 2,
        Next = 3,
        Search = 4,
        Send = 5,
    }
}
