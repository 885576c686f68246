namespace Tizen.UI.Components;

/// <summary>
/// The origin position of the floating action button expanding the Floating Action Button Labels.
/// </summary>
public enum FloatingOrigin
{
    /// <summary>
    /// Determines to expand the labels from bottom-start of the floating action button.
    /// </summary>
    BottomStart,
    /// <summary>
    /// Determines to expand the labels from bottom-center of the floating action button.
    /// </summary>
    BottomCenter,
    /// <summary>
    /// Determines to expand the labels from bottom-end of the floating action button.
    /// </summary>
    BottomEnd
}
