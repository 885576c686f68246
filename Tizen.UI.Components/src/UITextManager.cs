namespace Tizen.UI.Components;

/// <summary>
/// The system text settings that text views follow when they are told to: the font scale from
/// the system font size, and the system font family.
/// </summary>
public static class UITextManager
{
    /// <summary>
    /// Gets the system font family. The platform offers no font setting here, so it is empty,
    /// which leaves the default family of the renderer.
    /// </summary>
    public static string SystemFontFamily => string.Empty;

    public static float SystemFontScale => SystemFontSizeManager.CurrentFontScale;

    internal static event EventHandler SystemFontFamilyChangedInternal
    {
        add { }
        remove { }
    }

    internal static event EventHandler SystemFontScaleChangedInternal
    {
        add => SystemFontSizeManager.FontScaleChanged += value;
        remove => SystemFontSizeManager.FontScaleChanged -= value;
    }
}
