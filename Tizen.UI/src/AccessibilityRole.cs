namespace Tizen.UI
{
    /// <summary>
    /// The role of a view as a screen reader announces it.
    /// </summary>
    public enum AccessibilityRole
    {
        Unknown = 0,
        Alert = 1,
        AlertDialog = 2,
        Button = 3,
        Checkbox = 4,
        Dialog = 5,
        DropdownList = 6,
        Header = 7,
        IconButton = 8,
        NotificationBar = 9,
        Popup = 10,
        ProgressBar = 11,
        RadioButton = 12,
        ToggleButton = 13,
        Tooltip = 14,

        /// <summary>Same as <see cref="Checkbox"/>.</summary>
        CheckButton = Checkbox,

        /// <summary>Same as <see cref="Dialog"/>.</summary>
        DialogBox = Dialog,
    }
}
