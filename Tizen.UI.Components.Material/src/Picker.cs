using Tizen.UI.Layouts;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents a picker control that allows users to select a numeric value within a specified range.
/// </summary>
public class Picker : PickerBase
{
    /// <summary>
    /// PickerList instance that manages the list of selectable items.
    /// </summary>
    private PickerList? _pickerList;

    /// <summary>
    /// This is PickerList which be placed in the center.
    /// </summary>
    private PickerCenterList? _pickerCenterList;

    /// <summary>
    /// This is the clipper that only allows the center area of the PickerList to be shown.
    /// </summary>
    private ViewGroup? _centerAreaClipper;

    /// <summary>
    /// This is a frame covering the PickerList.
    /// </summary>
    private View? _pickerListOverlay;

    /// <summary>
    /// Represents a picker control that allows users to select a numeric value within a specified range.
    /// </summary>
    /// <param name="range">The closed range of values that can be selected by the picker.</param>
    public Picker(ClosedRange<int> range) : this(range, PickerVariables.Default)
    {
    }

    /// <summary>
    /// Represents a picker control that allows users to select a numeric value within a specified range.
    /// </summary>
    /// <param name="range">The closed range of values that can be selected by the picker.</param>
    /// <param name="variables">PickerVariables object.</param>
    public Picker(ClosedRange<int> range, PickerVariables variables)
        : base(range, variables)
    {
    }

    /// <summary>
    /// Constructs the picker by calling the base class constructor and sets the desired height.
    /// </summary>
    protected override void Construct()
    {
        base.Construct();

        // Three rows tall: the item above, the centre item and the item below.
        DesiredHeight = ItemHeight * 3;

        Body.Add(new PickerList(this)
        {
            DesiredHeight = ItemHeight * 3
        }.Self(out _pickerList));

        _pickerList.LayoutFlags(AbsoluteLayoutFlags.WidthProportional);
        // The list spans the full width and three rows from the top.
        _pickerList.LayoutBounds(0, 0, 1, ItemHeight * 3);

        Body.Add(new View()
        {
            DesiredHeight = ItemHeight,
            BackgroundColor = Color.Transparent,
            Opacity = 1
        }.Self(out _pickerListOverlay));

        _pickerListOverlay.LayoutFlags(AbsoluteLayoutFlags.WidthProportional);
        _pickerListOverlay.LayoutBounds(0, 0, 1, ItemHeight);

        Body.Add(new ViewGroup
        {
            DesiredHeight = ItemHeight,
            ClippingMode = ClippingMode.Clip
        }.Self(out _centerAreaClipper));

        _centerAreaClipper.LayoutFlags(AbsoluteLayoutFlags.WidthProportional);
        // The clipper sits one row down and is one row high, so only the middle row shows through
        // it.
        _centerAreaClipper.LayoutBounds(0, ItemHeight, 1, ItemHeight);

        // The centre list is three rows tall inside a one-row clipper. ParentOrigin y = -1 shifts
        // it up by the clipper's height, so its middle row lines up with the clipper.
        _centerAreaClipper.Add(new PickerCenterList(this)
        {
            Height = ItemHeight * 3,
            DesiredHeight = ItemHeight * 3,
            ParentOrigin = new(0, -1)
        }.Self(out _pickerCenterList));

        // The wheel is the normal view. The text field is shown only in edit mode.
        PickerInputField.IsVisible = false;

        _pickerList.UpdateListItems(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _pickerList!.Dispose();
        }

        base.Dispose(disposing);
    }

    protected override void OnValueChanged()
    {
        if (Step > 1)
        {
            // With a step above 1, the list is scrolled by step index. For range 0..100, step 5
            // and Value 35, that is (35 - 0) / 5 = 7.
            _pickerList!.ScrollToValue((Value - Range.StartValue) / Step, false);
            return;
        }
        _pickerList!.ScrollToValue(Value, false);
    }

    protected override void OnStepChanged()
    {
        _pickerList!.UpdateListItems(true);
    }

    protected override void OnRangeChanged()
    {
        _pickerList!.UpdateListItems(false);
    }

    protected override void OnDisplayedValuesChanged()
    {
        _pickerList!.UpdateListItems(true);
    }

    protected override void OnEditModeChanged(bool editMode)
    {
        // Edit mode applies only to a looping list. Otherwise the widgets stay as they are,
        // although the base still flips EditMode.
        if (_pickerList!.IsLooping == false)
        {
            return;
        }

        if (editMode)
        {
            _pickerCenterList!.IsVisible = false;
            _pickerList.IsVisible = false;

            PickerInputField.Text = Value.ToString();

            PickerInputField.IsVisible = true;
        }
        else
        {
            PickerInputField.IsVisible = false;

            _pickerList.IsVisible = true;
            _pickerCenterList!.IsVisible = true;

            // Returning to the wheel also dismisses the keyboard.
            PickerInputField.InputMethodContext.HideInputPanel();
        }
    }

    /// <summary>
    /// It is component that serves as the center area of the Picker.
    /// </summary>
    internal PickerCenterList PickerCenterList => _pickerCenterList!;

    /// <summary>
    /// It is component that serves as the picker area of the Picker.
    /// </summary>
    internal PickerList PickerList => _pickerList!;
}
