namespace Tizen.UI.Components.Material;

/// <summary>
/// Possible states of an element.
/// </summary>
internal enum PostingState
{
    /// <summary>
    /// Not yet displayed.
    /// </summary>
    None,
    /// <summary>
    /// In the process of preparing to be displayed.
    /// </summary>
    Appearing,
    /// <summary>
    /// Displayed.
    /// </summary>
    Appeared,
    /// <summary>
    /// In the process of being erased.
    /// </summary>
    Disappearing
}
