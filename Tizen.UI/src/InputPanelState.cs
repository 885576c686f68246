namespace Tizen.UI
{
    /// <summary>
    /// The state of the input panel (on-screen keyboard), as the native input method context
    /// reports it.
    /// </summary>
    public enum InputPanelState
    {
        Hidden = 0,
        Show = 1,
        WillShow = 2,
        ShowPending = 3,
        ShownStatus = 4,
    }
}
