namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to get or set the inner shadow data.
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct InnerShadow
    {
        /// <summary>
        /// A thickness
        /// </summary>
        /// <value>A thickness</value>
        public Thickness Inset { get; set; }

        /// <summary>
        /// A blur radius
        /// </summary>
        /// <value>A blur radius</value>
        public float BlurRadius { get; set; }

        /// <summary>
        /// A color
        /// </summary>
        /// <value>A color</value>
        public Color Color { get; set; }
    }
}
