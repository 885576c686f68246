namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to set and get the text underline data.
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct Underline
    {
        /// <summary>
        /// The color of the underline
        /// </summary>
        /// <value>The color of the underline</value>
        public Color? Color { get; set; }

        /// <summary>
        /// The style of the underline
        /// </summary>
        /// <value>The style of the underline</value>
        public UnderlineStyle? Style { get; set; }

        /// <summary>
        /// The height of the underline
        /// </summary>
        /// <value>The height of the underline</value>
        public float? Thickness { get; set; }

        /// <summary>
        /// The dash length of the underline
        /// </summary>
        /// <value>The dash length of the underline</value>
        public float? DashWidth { get; set; }

        /// <summary>
        /// The gap of underline
        /// </summary>
        /// <value>The gap of underline</value>
        public float? DashGap { get; set; }
    }
}
