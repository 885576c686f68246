namespace Tizen.UI
{
    /// <summary>
    /// Whether the main window is opaque or transparent.
    /// </summary>
    public enum WindowMode
    {
        Opaque = 0,
        Transparent = 1,

        /// <summary>Same as <see cref="Opaque"/>.</summary>
        Normal = Opaque,
    }
}
