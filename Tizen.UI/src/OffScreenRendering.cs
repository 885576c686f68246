namespace Tizen.UI
{
    /// <summary>
    /// Whether a view is drawn to an off-screen buffer first.
    /// </summary>
    public enum OffScreenRendering
    {
        /// <summary>The renderer decides. Never sent; the default.</summary>
        Auto = 0,

        /// <summary>Drawn off-screen when a render target asks for it.</summary>
        OnDemand = 1,

        /// <summary>Always drawn off-screen.</summary>
        Enabled = 2,

        /// <summary>Drawn off-screen when the application requests a refresh.</summary>
        OnCallback = 3,
    }
}
