namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to set and get the control shadow data.
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct Shadow
    {
        /// <summary>
        /// The offset of the shadow.
        /// </summary>
        /// <value>An offset vector</value>
        public Point Offset { get; set; }

        /// <summary>
        /// Indicates the amount by which the shadow-boundary will lie outside the control boundary.
        /// </summary>
        /// <value>Indicates the amount by which the shadow-boundary will lie outside the control boundary.</value>
        public Size Extends { get; set; }

        /// <summary>
        /// The radius for the blurred shadow.
        /// </summary>
        /// <value>The radius for the blurred shadow</value>
        public float BlurRadius { get; set; }

        /// <summary>
        /// The color of the shadow.
        /// </summary>
        /// <value>The color of the shadow</value>
        public Color Color { get; set; }

        /// <summary>
        /// The cutout mode setting
        /// </summary>
        /// <value>The cutout mode setting</value>
        public VisualCutoutPolicy CutoutPolicy { get; set; }
    }
}
