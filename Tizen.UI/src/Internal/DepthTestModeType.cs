namespace Tizen.UI.Internal
{
    /// <summary>
    /// Whether a renderer tests depth.
    /// </summary>
    public enum DepthTestModeType
    {
        Off = 0,
        Auto = 1,
        On = 2,
    }
}
