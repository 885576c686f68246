namespace Tizen.UI.Components;

/// <summary>
/// The state of an image load.
/// </summary>
public enum ImageLoadingStatus
{
    Preparing,
    Ready,
    Failed,
}
