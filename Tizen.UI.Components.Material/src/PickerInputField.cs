/*
 * A number-only input field that shows and edits a picker's value; its style comes from the owning
 * picker's variables.
 */
namespace Tizen.UI.Components.Material;

internal class PickerInputField : InputField
{
    private const float c_itemFontSize = 60f;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="picker">The PickerBase instance.</param>
    public PickerInputField(PickerBase picker)
    {
        // Set first, because the following lines read its PickerVariables.
        Picker = picker;

        FontSize = c_itemFontSize;
        TextColor = Picker.PickerVariables.ItemTextColor;
        FontFamily = Picker.PickerVariables.CenterItemFontFamily;
        TextOverflow = TextOverflow.Ellipsis;
        SelectionEnabled = true;
        ClearFocusOnExecutionKey = false;
        SetCursorWidth(0);
        SystemFontSizeScaleEnabled = false;
        VerticalAlignment = TextAlignment.Middle;
        HorizontalAlignment = TextAlignment.Middle;

        // Only digits are offered by the input panel, and its action button reads Done.
        SetInputMethodPanelType(PanelLayout.NumberOnly);
        SetInputMethodActionButtonTitle(ActionButtonTitle.Done);

        // Created last with this field; PickerBase calls UpdateInputFilterData on it whenever
        // Range changes.
        PickerInputFilter = new PickerInputFilter(this);
    }

    /// <summary>
    /// The PickerInputFilter instance.
    /// </summary>
    public PickerInputFilter PickerInputFilter { get; }

    /// <summary>
    /// The PickerBase instance.
    /// </summary>
    public PickerBase Picker { get; }
}
