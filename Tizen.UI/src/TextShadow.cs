namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to set and get the text shadow data. Unset members are not sent.
    /// </summary>
    public struct TextShadow
    {
        /// <summary>
        /// The color of the shadow
        /// </summary>
        public Color? Color { get; set; }

        /// <summary>
        /// The offset of the shadow from the text
        /// </summary>
        public Point? Offset { get; set; }

        /// <summary>
        /// The radius of the blurred shadow
        /// </summary>
        public float? BlurRadius { get; set; }
    }
}
