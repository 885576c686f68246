namespace Tizen.UI
{
    /// <summary>
    /// Strikethrough type data
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct Strikethrough
    {
        /// <summary>
        /// Default value if no strike-through is to be added
        /// </summary>
        public static readonly Strikethrough None = new Strikethrough { Thickness = 0.0f };

        /// <summary>
        /// Color of strikethrough
        /// </summary>
        /// <value>Color of strikethrough</value>
        public Color Color { get; set; }

        /// <summary>
        /// Thickness of strikethrough
        /// </summary>
        /// <value>Thickness of strikethrough</value>
        public float Thickness { get; set; }
    }
}
