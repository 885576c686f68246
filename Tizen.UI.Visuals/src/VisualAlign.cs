namespace Tizen.UI.Visuals
{
    /// <summary>
    /// Three rows (Top, Center, Bottom) of three columns (Begin, Center, End). Value = row*3 +
    /// column, e.g. BottomCenter = 2*3+1 = 7.
    /// </summary>
    public enum VisualAlign
    {
        TopBegin = 0,      ///< Visual's Top-Begin position in parent
        TopCenter,         ///< Visual's Top-Center position in parent
        TopEnd,            ///< Visual's Top-End position in parent
        CenterBegin,       ///< Visual's Center-Begin position in parent
        Center,            ///< Visual's Center position in parent
        CenterEnd,         ///< Visual's Center-End position in parent
        BottomBegin,       ///< Visual's Bottom-Begin position in parent
        BottomCenter,      ///< Visual's Bottom-Center position in parent
        BottomEnd          ///< Visual's Bottom-End position in parent
    }
}
