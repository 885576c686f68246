namespace Tizen.UI.Components;

/// <summary>
/// Represents an interface for an anchored modal.
/// </summary>
public interface IAnchoredModal
{
    /// <summary>
    /// Occurs when the item is dismissed.
    /// </summary>
    event EventHandler Dismissed;

    /// <summary>
    /// Gets the pivot point for the modal container.
    /// </summary>
    ModalPivot ModalPivot { get; }

    /// <summary>
    /// Posts the modal with the anchored bounds on the window.
    /// </summary>
    void Post(Window window, Rect anchorBounds);
}
