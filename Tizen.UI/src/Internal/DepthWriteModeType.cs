namespace Tizen.UI.Internal
{
    /// <summary>
    /// Whether a renderer writes depth.
    /// </summary>
    public enum DepthWriteModeType
    {
        Off = 0,
        Auto = 1,
        On = 2,
    }
}
