namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents a picker control that allows users to select a numeric value within a specified range.
/// </summary>
public class InputPicker : PickerBase
{
    /// <summary>
    /// Represents a picker control that allows users to select a numeric value within a specified range.
    /// </summary>
    /// <param name="range">The closed range of values that can be selected by the picker.</param>
    public InputPicker(ClosedRange<int> range) : this(range, PickerVariables.Default)
    {
    }

    /// <summary>
    /// Represents a picker control that allows users to select a numeric value within a specified range.
    /// </summary>
    /// <param name="range">The closed range of values that can be selected by the picker.</param>
    /// <param name="variables">PickerVariables object.</param>
    public InputPicker(ClosedRange<int> range, PickerVariables variables)
        : base(range, variables)
    {
    }

    /// <summary>
    /// Constructs the picker by calling the base class constructor.
    /// </summary>
    protected override void Construct()
    {
        base.Construct();

        // The text field shows a single row.
        DesiredHeight = ItemHeight;

        PickerInputField.Text = Value.ToString();
    }

    protected override void OnValueChanged()
    {
        // Labels are indexed by the offset from the range start. For a range 10..20 and Value 13,
        // index 3 is shown.
        PickerInputField.Text = (DisplayedValues == null) ? Value.ToString() : DisplayedValues[(Value - Range.StartValue)];
    }

    protected override void OnStepChanged()
    {
    }

    protected override void OnRangeChanged()
    {
        PickerInputField.Text = Value.ToString();
    }

    protected override void OnDisplayedValuesChanged()
    {
        // The DisplayedValues setter has already checked that the count matches the range, so the
        // index is in bounds for a value inside the range.
        PickerInputField.Text = DisplayedValues[(Value - Range.StartValue)];
    }

    protected override void OnEditModeChanged(bool editMode)
    {
        // Leaving edit mode replaces any typed text with the committed value's label, clears the
        // selection and hides the keyboard.
        if (!editMode)
        {
            if(DisplayedValues == null)
            {
                PickerInputField.Text = Value.ToString();

            }
            else
            {
                PickerInputField.Text = DisplayedValues[(Value - Range.StartValue)];
            }
            PickerInputField.ClearSelection();
            PickerInputField.InputMethodContext.HideInputPanel();
        }
    }
}
