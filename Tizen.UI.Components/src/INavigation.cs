namespace Tizen.UI.Components;

/// <summary>
/// An interface defining the navigation methods required. <br />
/// Apps that are not using NavigationShell can access underlying platform navigation
/// by implementing this interface.
/// </summary>
public interface INavigation
{
    /// <summary>
    /// Gets a collection of View which is the current navigation stack on top of <see cref="ModalStack" />. <br />
    /// The stack represent the previous page history in the navigation. <br />
    /// The next page is added after the <see cref="PushAsync(View)" /> request is completed and removed when the <see cref="PopAsync()" /> request is completed. <br />
    /// The page on top of stack is pushed by <see cref="PushAsync(View)" /> request and removed by <see cref="PopAsync()"/> request. <br />
    /// At least one child in the <see cref="NavigationStack" /> should be present, at any point during the app lifecycle. <br />
    /// The default implementation of returned collection is <see cref="Stack{View}" />.
    /// </summary>
    IReadOnlyList<View> NavigationStack { get; }

    /// <summary>
    /// Gets a collection of View representing the current modal page stack.<br />
    /// The stack represent the modal page in the modal stack. <br />
    /// The next page on modal stack is added after the <see cref="PushModalAsync(View)" /> request is completed and removed when the <see cref="PopModalAsync()" /> request is completed. <br />
    /// The page on top of stack is pushed by <see cref="PushModalAsync(View)" /> request and removed by <see cref="PopModalAsync()"/> request. <br />
    /// The default implementation of returned collection is <see cref="Stack{View}" />.
    /// </summary>
    IReadOnlyList<View> ModalStack { get; }

    /// <summary>
    /// Pushes a <see cref="View" /> object to the top of the navigation stack.
    /// </summary>
    /// <param name="view">The page to push onto the navigation stack.</param>
    Task PushAsync(View view);

    /// <summary>
    /// Pushes a <see cref="View" /> object to the top of the navigation stack.
    /// with animation option.
    /// </summary>
    /// <param name="view">The page to push onto the navigation stack.</param>
    /// <param name="animated">True if the animation is present.</param>
    Task PushAsync(View view, bool animated);

    /// <summary>
    /// When a modal page is pushed while the previous page is not a modal type,
    /// the previous page is put into modal region and the new page is added as a next page of the top page of the modal region.
    /// If the tab already contains pushed pages, the current page is hidden and the next page is shown.
    /// </summary>
    /// <param name="view">Modal View</param>
    Task PushModalAsync(View view);

    /// <summary>
    /// When a modal page is pushed while the previous page is not a modal type,
    /// the previous page is put into modal region and the new page is added as a next page of the top page of the modal region.
    /// If the tab already contains pushed pages, the current page is hidden and the next page is shown.
    /// with animation option
    /// </summary>
    /// <param name="view">Modal View</param>
    /// <param name="animated">True if animation is present</param>
    Task PushModalAsync(View view, bool animated);

    /// <summary>
    /// Inserts a <see cref="View" /> object before another object in the Navigation stack.
    /// </summary>
    /// <param name="view">The page to push onto the navigation stack.</param>
    /// <param name="before">The page to push onto the navigation stack.</param>
    void InsertBefore(View view, View before);

    /// <summary>
    /// Pops a <see cref="View" /> object from the top of the navigation stack.
    /// </summary>
    Task<View> PopAsync();

    /// <summary>
    /// Pops a <see cref="View" /> object from the top of the navigation stack.
    /// with animation option
    /// </summary>
    /// <param name="animated">True if the animation is present.</param>
    Task<View> PopAsync(bool animated);

    /// <summary>
    /// When a modal page is popped while the previous page is not a modal type,
    /// the page is removed from the modal region and the page below is shown.
    /// </summary>
    /// <returns>Popped view</returns>
    Task<View> PopModalAsync();

    /// <summary>
    /// When a modal page is popped while the previous page is not a modal type,
    /// the page is removed from the modal region and the page below is shown.
    /// with animation option
    /// </summary>
    /// <param name="animated">True if animation is present</param>
    /// <returns>Popped view</returns>
    Task<View> PopModalAsync(bool animated);

    /// <summary>
    /// Removes a view from the Navigation stack if it is present anywhere in the stack.
    /// If a view is found in the Navigation stack that is removed, view must be disposed using its own Dispose API to prevent a memory leak.
    /// </summary>
    /// <param name="view">View object to be removed</param>
    void Remove(View view);

    /// <summary>
    /// Event that is executed when the return key is typed. <br />
    /// If it returns True, The Return key chain is stopped and the node processing is recognized as completed.
    /// If it returns False, The Return key chain is passed to next node.
    /// </summary>
    bool NavigateBack();
}
