namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to set the getter of the AutoFontSize
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct AutoFontSize
    {
        /// <summary>
        /// The whether automatically adjusting a font size is enabled or not
        /// </summary>
        /// <value>The value whether automatically adjusting a font size is enabled or not</value>
        public bool Enabled { get; set; }

        /// <summary>
        /// The minimum size for automatically adjusting a font size
        /// </summary>
        /// <value>The minimum size for automatically adjusting a font size</value>
        public float MinimumSize { get; set; }

        /// <summary>
        /// The maximum size for automatically adjusting a font size
        /// </summary>
        /// <value>The maximum size for automatically adjusting a font size</value>
        public float MaximumSize { get; set; }

        /// <summary>
        /// The step size for automatically adjusting a font size
        /// </summary>
        /// <value>The step size for automatically adjusting a font size</value>
        public float StepSize { get; set; }
    }
}
