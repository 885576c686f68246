namespace Tizen.UI
{
    /// <summary>
    /// This structure is used to set the hidden input mode of the InputMethodSetting
    /// </summary>
    /// <since_tizen> 10 </since_tizen>
    public struct HiddenInputSetting
    {
        /// <summary>
        /// The hidden mode
        /// </summary>
        /// <value>The hidden mode</value>
        public HiddenInputMode Mode { get; set; }

        /// <summary>
        /// In the case of HiddenInputMode.AlwaysHidden
        ///     The count of characters aligned to the right
        ///     This count does not have to include the number of displayable characters.
        /// In the case of HiddenInputMode.NoLastHint
        ///     The count of characters aligned to the right
        ///     This count does not have to include the number of displayable characters.
        /// In the case of HiddenInputMode.VisibleInDuration
        ///     The count of characters aligned to the right
        ///     When you input more characters than displayable characters, Hidden input setting will be applied                
        ///     and these characters  are hidden after seconds that set by ShowLastCharacterDuration immediately.
        /// </summary>
        /// <value>The count</value>
        public int? Count { get; set; }

        /// <summary>
        /// In the case of HiddenInputMode.VisibleInDuration
        ///     The duration to show the last character
        /// <value>The duration to show the last character</value>
        /// </summary>
        public int? ShowLastCharacterDuration { get; set; }

        /// <summary>
        /// In the case of HiddenInputMode.AlwaysHidden or HiddenInputMode.NoLastHint or HiddenInputMode.VisibleInDuration
        ///     character is set to a replaceable character
        /// <value>The character to replace the input</value>
        /// </summary>
        public char? HiddenCharacter { get; set; }
    }
}
