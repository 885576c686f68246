namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to set the input method setting
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct InputMethodSetting
    {
        /// <summary>
        /// The automatic process to capitalize the first letter of words or sentences for an input editor
        /// </summary>
        /// <value>The automatic process to capitalize the first letter of words or sentences for an input editor</value>
        public AutoCapital? AutoCapital { get; set; }

        /// <summary>
        /// The title of the action button for input method
        /// </summary>
        /// <value>The title of the action button for input method</value>
        public ActionButtonTitle? ActionButton { get; set; }

        /// <summary>
        /// The layout of panel for Input method
        /// </summary>
        /// <value>The layout of panel for Input method</value>
        public Tizen.UI.PanelLayout? PanelLayout { get; set; }
    }
}
