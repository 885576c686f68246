namespace Tizen.UI.Internal
{
    /// <summary>
    /// Whether a renderer blends.
    /// </summary>
    public enum BlendModeType
    {
        Off = 0,

        /// <summary>Only when the colour or the texture has transparency.</summary>
        Auto = 1,
        On = 2,
    }
}
