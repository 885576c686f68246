namespace Tizen.UI.Components;

/// <summary>
/// Represents the interface of any object that shows a view as a popup.
/// </summary>
public interface IModalContainer
{
    /// <summary>
    /// Gets or sets the view of modal content. 
    /// </summary>
    View ModalContent { get; set; }
    
    /// <summary>
    /// Gets or sets the backdrop of the modal.
    /// </summary>
    View Scrim { get; set; }
}
