using System.Collections.ObjectModel;
using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;


/// <summary>
/// Represents the base class for all pickers. This class defines common properties and methods for pickers.
/// </summary>
public abstract class PickerBase : ContentView
{
    /// <summary>
    /// Null until Construct has set the AbsoluteLayout. Overrides must call base.Construct before
    /// using Body.
    /// </summary>
    protected new AbsoluteLayout Body => base.Body as AbsoluteLayout;

    /// <summary>
    /// Constructs the picker by initializing its body as an AbsoluteLayout.
    /// </summary>
    protected virtual void Construct()
    {
        // Called from the PickerBase constructor, before any derived constructor body runs.
        // Overrides can rely only on the range, value, step, variables and input field set up
        // before the call.
        base.Body = new AbsoluteLayout();
    }

    /// <summary>
    /// The current value of the picker.
    /// </summary>
    private int _value;

    /// <summary>
    /// Represents the step size for adjusting the value of the picker.
    /// </summary>
    private int _step;

    /// <summary>
    /// Represents a closed range of integer values.
    /// </summary>
    private ClosedRange<int> _range;

    /// <summary>
    /// Represents a read-only collection of strings that hold the displayed values for the picker.
    /// </summary>
    private ReadOnlyCollection<string>? _displayedValues;

    /// <summary>
    /// The ItemHeight field stores the height of each item in the picker.
    /// </summary>
    internal readonly float ItemHeight = 76f;

    /// <summary>
    /// Represents the picker input field component of the picker.
    /// </summary>
    private PickerInputField _pickerInputField;

    /// <summary>
    /// Represents the edit mode of the picker.
    /// </summary>
    private bool _editMode;

    /// <summary>
    /// The picker variables for styling.
    /// </summary>
    private readonly PickerVariables _pickerVariables;

    /// <summary>
    /// Called when the value of the picker has changed.
    /// </summary>
    protected virtual void OnValueChanged()
    {
    }

    /// <summary>
    /// Called when the step of the picker has changed.
    /// </summary>
    protected virtual void OnStepChanged()
    { }

    /// <summary>
    /// Called when the range of the picker has changed.
    /// </summary>
    protected virtual void OnRangeChanged()
    {
    }

    /// <summary>
    /// Called when the displayed values of the picker have changed.
    /// </summary>
    protected virtual void OnDisplayedValuesChanged()
    {
    }

    /// <summary>
    /// Called before the edit mode of the picker changes.
    /// </summary>
    protected virtual void OnEditModeChanged(bool editMode)
    {
    }

    /// <summary>
    /// Sends the ValueChanged event to notify subscribers of the value change.
    /// </summary>
    protected void SendValueChanged()
    {
        ValueChanged?.Invoke(this, System.EventArgs.Empty);
    }

    /// <summary>
    /// Initializes a new instance of the PickerBase class with the specified range.
    /// </summary>
    /// <param name="range">The closed range for the picker.</param>
    /// <param name="variables">PickerVariables object.</param>
    protected PickerBase(ClosedRange<int> range, PickerVariables variables)
    {
        _pickerVariables = variables;

        _range = range;
        // A new picker starts at the range start with step 1.
        _value = range.StartValue;
        _step = 1;

        _pickerInputField = new PickerInputField(this);
        _pickerInputField.InputMethodContext.InputPanelStateChanged += OnStatusChanged;

        // The input field must exist before Construct, because overrides read PickerInputField. It
        // is added to Body after the subclass's children.
        Construct();

        PickerInputField.LayoutFlags(AbsoluteLayoutFlags.All);
        PickerInputField.LayoutBounds(0, 0, 1, 1);

        Body.Add(PickerInputField);
    }

    /// <summary>
    /// Represents a public event that is raised when the value of PickerBase changes.
    /// </summary>
    public event EventHandler ValueChanged;

    /// <summary>
    /// Represents an event that is raised when the edit mode of the picker is changed.
    /// </summary>
    public event EventHandler EditModeChanged;

    /// <summary>
    /// This event is used to notify when the input panel visibility has changed.
    /// </summary>
    public event EventHandler<bool> InputPanelVisibilityChanged;

    /// <summary>
    /// Gets or sets the current value of the picker.
    /// </summary>
    /// <value>The current value of the picker.</value>
    /// <remarks>
    /// If the new value is different from the current value, the current value is updated, the OnValueChanged method is called, and the ValueChanged event is raised.
    /// </remarks>
    public int Value
    {
        get => _value;
        set
        {
            // The check uses the raw value, before snapping and clamping. With step 5 and Value
            // 10, setting 11 snaps back to 10 but still calls OnValueChanged and raises
            // ValueChanged.
            if (_value != value)
            {
                ReCalculateValue(value);
                OnValueChanged();
                SendValueChanged();
            }
        }
    }

    /// <summary>
    /// Gets or sets the step value for the picker.
    /// </summary>
    /// <value>The step value for the picker.</value>
    /// <remarks>
    /// The step value determines the increment or decrement when the value is changed.
    /// </remarks>
    public int Step
    {
        get => _step;
        set
        {
            if (_step != value)
            {
                // Range.End > Range.Start && Step > 0
                if (((_range.EndValue - _range.StartValue) / value + 1) < 2)
                {
                    throw new ArgumentException($"Step size is too large. The number of items must be at least 2. " +
                                                $"Start: {_range.StartValue}, End: {_range.EndValue}, " +
                                                $"Step: {value}, Items: {(_range.EndValue - _range.StartValue) / value + 1}");
                }

                // The value is re-snapped to the new step grid. ValueChanged is raised only if it
                // moved, and OnStepChanged always runs afterwards.
                int prevValue = Value;

                _step = value;
                ReCalculateValue(Value);

                if (prevValue != Value)
                {
                    SendValueChanged();
                }
                OnStepChanged();
            }
        }
    }

    /// <summary>
    /// Gets or sets the range of the picker.
    /// </summary>
    /// <value>The range of the picker.</value>
    /// <remarks>
    /// The range represents the minimum and maximum values of the picker.
    /// </remarks>
    public ClosedRange<int> Range
    {
        get => _range;
        set
        {
            // Only the start and end are compared. An equal range is a no-op.
            if (_range.StartValue != value.StartValue || _range.EndValue != value.EndValue)
            {
                int prevValue = Value;

                _range = value;
                ReCalculateValue(Value);

                if (prevValue != Value)
                {
                    SendValueChanged();
                }
                OnRangeChanged();

                // The filter is refreshed after _range is stored, so it reads the new bounds.
                PickerInputField.PickerInputFilter.UpdateInputFilterData();
            }
        }
    }

    /// <summary>
    /// Gets or sets the displayed values for the picker.
    /// </summary>
    /// <value>The displayed values for the picker.</value>
    /// <exception cref="System.ArgumentException">Thrown when the value assigned is null or empty, or when the number of values does not match the range.</exception>
    /// <remarks>
    /// The displayed values are ReadOnlyCollection of strings that updated when PickerValue Updated and create picker item views.
    /// Range value is used to separate arrays, so the number of values must be exactly the same as the picker range.
    /// </remarks>
    public ReadOnlyCollection<string>? DisplayedValues
    {
        get => _displayedValues;
        set
        {
            // Count must equal End - Start + 1. A range 1..12 needs exactly 12 labels.
            if (value == null || (value.Count == 0 || value.Count != _range.EndValue - _range.StartValue + 1))
            {
                throw new ArgumentException($"DisplayedValues is null or empty! Should have the same count as the range. Count: {value?.Count}, Range: {_range.StartValue} to {_range.EndValue}");
            }

            _displayedValues = value;
            OnDisplayedValuesChanged();
        }
    }

    /// <summary>
    /// Snaps to the step grid when Step is above 1, then clamps into the range. The result is
    /// always inside the range.
    /// </summary>
    private void ReCalculateValue(int value)
    {
        if (Step > 1)
        {
            _value = FindNearestValue(value);
        }
        else
        {
            _value = value;
        }

        if (_range.Contains(_value) == false)
        {
            if (_value < _range.StartValue)
            {
                _value = _range.StartValue;
            }
            else
            {
                _value = _range.StartValue + (_range.EndValue - _range.StartValue) / Step * Step;
            }
        }
    }

    /// <summary>
    /// Nearest grid value from the start. For start 0, end 20, step 5 and value 13: 10 and 15 are 3
    /// and 2 away, so 15 wins. Ties go to the lower value, and the lower value is kept when the
    /// upper one passes the end.
    /// </summary>
    private int FindNearestValue(int value)
    {
        int stepCount = (value - _range.StartValue) / Step;
        int stepCountUp = stepCount + 1;
        int closestValue = _range.StartValue + stepCount * Step;
        int closestValueUp = _range.StartValue + stepCountUp * Step;

        if (closestValueUp > _range.EndValue)
        {
            return closestValue;
        }

        int diff = System.Math.Abs(value - closestValue);
        int diffUp = System.Math.Abs(value - closestValueUp);

        if (diff > diffUp)
        {
            return closestValueUp;
        }

        return closestValue;
    }

    /// <summary>
    /// Handles the status change event of the InputMethodContext.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event arguments.</param>
    private void OnStatusChanged(object sender, System.EventArgs e)
    {
        switch (_pickerInputField.InputMethodContext.InputPanelState)
        {
            case InputPanelState.Hidden:
                InputPanelVisibilityChanged?.Invoke(this, false);
                break;
            case InputPanelState.ShowPending: // For Tizen 10.0 or higher, When the dialog is shown, the InputPanelState value appears to be recorded as ShowPending.
            case InputPanelState.ShownStatus:
                InputPanelVisibilityChanged?.Invoke(this, true);
                break;
        }
    }

    /// <summary>
    /// OnEditModeChanged runs before _editMode changes. Overrides get the new mode as the argument
    /// while EditMode still reads the old one.
    /// </summary>
    internal bool EditMode
    {
        get => _editMode;
        set
        {
            if (_editMode == value)
            {
                return;
            }

            OnEditModeChanged(value);

            _editMode = value;

            EditModeChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// Updates the picker values based on the provided value.
    /// </summary>
    /// <param name="value">The new value for the picker.</param>
    internal void PickerValueChanged(int value)
    {
        // Stores the value as given, with no snapping, clamping or OnValueChanged. The caller must
        // pass a value already on the grid and in range.
        _value = value;
        SendValueChanged();
    }

    /// <summary>
    /// Gets the picker variables used by the picker.
    /// </summary>
    internal PickerVariables PickerVariables => _pickerVariables;

    /// <summary>
    /// Gets the picker input field used by the picker.
    /// </summary>
    internal PickerInputField PickerInputField => _pickerInputField;
}
