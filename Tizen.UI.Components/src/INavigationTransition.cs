namespace Tizen.UI.Components;

/// <summary>
/// Represents interface of navigation page transition.<br />
/// </summary>
public interface INavigationTransition
{
    /// <summary>
    /// The transition is about to appear.
    /// </summary>
    /// <param name="byPopNavigation">True if it is appear by pop navigation.</param>
    void WillAppear(bool byPopNavigation);

    /// <summary>
    /// The transition is about to disappear.
    /// </summary>
    /// <param name="byPopNavigation">True if it is disappear by pop navigation.</param>
    void WillDisappear(bool byPopNavigation);

    /// <summary>
    /// The transition is displayed.
    /// </summary>
    /// <param name="byPopNavigation">True if it is appear by pop navigation.</param>
    void DidAppear(bool byPopNavigation);

    /// <summary>
    /// The transition is hidden.
    /// </summary>
    /// <param name="byPopNavigation">True if it is disappear by pop navigation.</param>
    void DidDisappear(bool byPopNavigation);
}
