namespace Tizen.UI.Internal
{
    /// <summary>
    /// Hints about what a shader does. Bit flags.
    /// </summary>
    [System.Flags]
    public enum ShaderHint
    {
        NONE = 0,
        OUTPUT_IS_TRANSPARENT = 1 << 0,
        MODIFIES_GEOMETRY = 1 << 1,
    }
}
