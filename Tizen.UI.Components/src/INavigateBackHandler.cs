namespace Tizen.UI.Components;

/// <summary>
/// An interface which defines a page can have a custom back key behavior.
/// </summary>
public interface INavigateBackHandler
{
    /// <summary>
    /// Event that is executed when the return key is typed.<br />
    /// If it returns True, The Return key chain is stopped and the node processing is recognized as completed.<br />
    /// If it returns False, The Return key chain is passed to next node.
    /// </summary>
    bool HandleNavigateBack();
}
