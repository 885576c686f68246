namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to set and get the text outline data.
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct Outline
    {
        /// <summary>
        /// The color of the outline
        /// </summary>
        /// <value>The color of the outline</value>
        public Color? Color { get; set; }

        /// <summary>
        /// The width of the outline
        /// </summary>
        /// <value>The width of the outline</value>
        public float? Width { get; set; }

        /// <summary>
        /// The in-or-out offset of the outline
        /// </summary>
        /// <value>The in-or-out offset of the outline</value>
        public Point? Offset { get; set; }

        /// <summary>
        /// The radius for the blurred outline.
        /// </summary>
        /// <value>The radius for the blurred outline</value>
        public float? BlurRadius { get; set; }
    }
}
