namespace Tizen.UI.Components;

/// <summary>
/// How a loaded image is fitted to the size it is shown at.
/// </summary>
public enum ImageLoaderFittingMode
{
    ShrinkToFit,
    ScaleToFill,
    FitWidth,
    FitHeight,
}
