/*
 * Filters digit keys typed into a picker's text field so that only digits that can still lead to a
 * value inside the picker's range reach the text. It also writes the finished text back to the
 * picker. The constructor limits the text to digits, copies the picker's value and range into a
 * PickerInputFilterData, and subscribes to key, text, focus and tap events. OnKeyEvent sorts each
 * digit with GetInputResult and blocks rejected ones, optionally showing a toast. A digit that
 * completes the value makes the next OnTextChanged call PickerInputFinished. UpdateInputFilterData
 * has to be called again whenever the picker's value or range changes, because the filter only
 * checks this copy.
 */
using Tizen.UI;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Copy of the picker's value and range that GetInputResult checks digits against, plus options
/// that change how input is finished.
/// </summary>
internal class PickerInputFilterData
{
    public int Value { get; set; }

    public ClosedRange<int> Range;

    /// <summary>
    /// When false, rejected digits are still blocked, but no toast is posted.
    /// </summary>
    public bool NotifyInvalidInput { get; set; } = true;

    public bool IsTimer { get; set; }

    /// <summary>
    /// Field whose text Return selects next; when it is null, Return commits the value and leaves
    /// edit mode instead.
    /// </summary>
    public PickerInputField NextInputField { get; set; }
}

internal class PickerInputFilter
{
    /// <summary>
    /// Kept in step by the toast's Shown and Hidden events, so RequestNotifyPopup never posts a
    /// second toast while one is visible.
    /// </summary>
    private bool _isToastShown;

    private readonly Toast _toast = new Toast("Invalid value entered.", 2500);
    private readonly TapGestureDetector _tapGestureDetector = new TapGestureDetector();

    /// <summary>
    /// Outcome for one digit key. ReachedMaxValidValue means the digit is valid but no further
    /// digit could give another in-range value, so the input is committed on the following text
    /// change.
    /// </summary>
    private enum InputResult
    {
        None,
        Accept,
        OutOfRange,
        ReachedMaxValidValue,
        NotAllowed,
    }

    /// <summary>
    /// Result of the most recent digit key, read by OnTextChanged and OnFocusLost;
    /// PickerInputFinished resets it to None only when it actually changes the picker value.
    /// </summary>
    private InputResult lastInputResult;
    private readonly PickerInputFilterData _filterData;
    private readonly PickerInputField _inputField;

    public PickerInputFilter(PickerInputField inputField)
    {
        _inputField = inputField;

        // Matches the empty string or any run of digits, so the field can be cleared but never
        // holds other characters.
        string pattern = "^[0-9]*$";
        _inputField.SetInputFilter(pattern);

        _filterData = new PickerInputFilterData
        {
            Value = _inputField.Picker.Value,
            Range = _inputField.Picker.Range,
        };
        _inputField.KeyEvent += OnKeyEvent;
        _inputField.TextChanged += OnTextChanged;
        _inputField.Focused += OnFocusGained;
        _inputField.Unfocused += OnFocusLost;

        _tapGestureDetector.Attach(_inputField);
        _tapGestureDetector.Detected += OnTapGestureDetected;

        _isToastShown = false;
        _toast.Shown += (s, e) =>
        {
            _isToastShown = true;
        };
        _toast.Hidden += (s, e) =>
        {
            _isToastShown = false;
        };
    }

    public void UpdateInputFilterData(PickerInputField nextInputField = null, bool notifyInvalidInput = true, bool isTimer = false)
    {
        _filterData.Value = _inputField.Picker.Value;
        _filterData.Range = _inputField.Picker.Range;
        _filterData.NotifyInvalidInput = notifyInvalidInput;
        _filterData.NextInputField = nextInputField;
        _filterData.IsTimer = isTimer;
    }

    public void UpdateFieldText()
    {
        // D2 pads to at least two digits: 5 becomes "05", while 123 stays "123".
        _inputField.Text = _inputField.Picker.Value.ToString("D2");
    }

    private void OnTapGestureDetected(object sender, TapGestureDetectedEventArgs e)
    {
        _inputField.Picker.EditMode = true;
        _inputField.SelectWholeText();
    }

    private void OnFocusGained(object sender, EventArgs e)
    {
        _inputField.SelectWholeText();
        FocusManager.Instance.SetFocus(_inputField);
    }

    private void OnFocusLost(object sender, EventArgs e)
    {
        // After a completing digit, OnTextChanged has already committed the value, so focus loss
        // does not commit it a second time.
        if (lastInputResult != InputResult.ReachedMaxValidValue)
        {
            PickerInputFinished();
        }
    }

    private void OnKeyEvent(object sender, KeyEventArgs e)
    {
        // Only the first character of the key name is tested, and GetInputResult receives the
        // whole name, which is then appended to the text as typed.
        if (e.KeyEvent.State == KeyState.Down && e.KeyEvent.KeyPressedName[0] >= '0' && e.KeyEvent.KeyPressedName[0] <= '9')
        {
            lastInputResult = GetInputResult(e.KeyEvent.KeyPressedName);

            switch (lastInputResult)
            {
                case InputResult.Accept:
                    break;
                case InputResult.OutOfRange:
                case InputResult.NotAllowed:
                    {
                        if (_filterData.NotifyInvalidInput)
                        {
                            RequestNotifyPopup();
                        }
                        // Marking the event handled swallows the digit so it never reaches the
                        // text.
                        e.Handled = true;
                        return;
                    }
            }
        }

        if (e.KeyEvent.State == KeyState.Up && e.KeyEvent.KeyPressedName == "Return")
        {
            if (_filterData.NextInputField == null)
            {
                PickerInputFinished(true);
            }
            else
            {
                _filterData.NextInputField.SelectWholeText();
            }
        }

        // Accepted digits and all other keys pass through to the field.
        e.Handled = false;
    }

    private void OnTextChanged(object sender, EventArgs eventArgs)
    {
        // Text that is not a number is ignored only when DisplayedValues exists; otherwise the
        // method goes on with value left at 0.
        if (!int.TryParse(_inputField.Text, out int value))
        {
            // If ItemTextAutoConversion is disabled, ignore the event.
            if (_inputField.Picker.DisplayedValues != null)
            {
                return;
            }
        }

        // The digit just typed completed the value, so it is committed without waiting for Return
        // or focus loss.
        if (lastInputResult == InputResult.ReachedMaxValidValue)
        {
            PickerInputFinished();

            if (_filterData.NextInputField != null)
            {
                // Transferring focus to nextInputField occurs
                // but this method will be called after returning
                // so we have to make sure that the wholeText of
                // nextInputField is selected.
                _filterData.NextInputField.SelectWholeText();
            }
            else
            {
                _inputField.SelectWholeText();
            }
        }
    }

    private void PickerInputFinished(bool editModeChange = false)
    {
        // Non-numeric text is looked up in DisplayedValues. For example, index 2 with
        // Range.StartValue 10 gives 12. Text not in the list, or no list at all, keeps the current
        // value.
        if (!int.TryParse(_inputField.Text, out int resultValue))
        {
            if (_inputField.Picker.DisplayedValues != null)
            {
                int displayedIndex = _inputField.Picker.DisplayedValues.IndexOf(_inputField.Text);
                resultValue = displayedIndex >= 0 ? _inputField.Picker.Range.StartValue + displayedIndex : _inputField.Picker.Value;
            }
            else
            {
                resultValue = _inputField.Picker.Value;
            }
        }

        if (_inputField.Picker.Value != resultValue)
        {
            _inputField.Picker.Value = resultValue;

            // Resetting here lets a later focus loss commit again.
            lastInputResult = InputResult.None;
        }

        if (editModeChange)
        {
            _inputField.Picker.EditMode = false;
        }
    }

    /// <summary>
    /// Traced with range 0..59 and an empty field: key "7" gives futureValue 7, min 70 is out of
    /// range so it falls back to 7, max 7, so ret equals the max and the result is
    /// ReachedMaxValidValue. Key "3" gives min 30 and max 39, so the result is Accept.
    /// </summary>
    private InputResult GetInputResult(string keyPressedName)
    {
        int textCount = _inputField.Text.Length;
        int rangeCount = _filterData.Range.EndValue.ToString().Length;

        // The text already has as many digits as the range end (for example "59" with end 59), and
        // nothing is selected to replace, so no digit can be added.
        if (rangeCount - textCount == 0 && _inputField.SelectedText.Length == 0)
        {
            return InputResult.NotAllowed;
        }

        _ = int.TryParse(_inputField.Text, out int currentValue);
        int futureValue;
        // With a selection, the new digit is treated as the whole new text, however much was
        // selected.
        if (_inputField.SelectedText.Length == 0)
        {
            _ = int.TryParse(_inputField.Text + keyPressedName, out futureValue);
            textCount++;
        }
        else
        {
            _ = int.TryParse(keyPressedName, out futureValue);
            textCount = 1;
        }

        int ret = futureValue;

        int possibleMaxDigitsMinValue = GetPossibleMaxDigitsMinValue(futureValue, rangeCount, textCount);
        int possibleMaxValue = GetPossibleMaxValue(possibleMaxDigitsMinValue, textCount);

        bool condition = _filterData.Range.Contains(ret) || _filterData.Range.Contains(possibleMaxDigitsMinValue) || _filterData.Range.Contains(possibleMaxValue);

        if (!condition)
        {
            return InputResult.OutOfRange;
        }

        if (textCount == rangeCount || (!_filterData.Range.Contains(possibleMaxDigitsMinValue) && !_filterData.Range.Contains(possibleMaxValue)) || ret == possibleMaxValue)
        {
            return InputResult.ReachedMaxValidValue;
        }

        return InputResult.Accept;
    }

    private int GetPossibleMaxDigitsMinValue(int futureValue, int maxDigitsCount, int textDigitsCount)
    {
        // Pads futureValue with zeros up to the range end's digit count; if that overshoots the
        // range and digits remain, it uses one zero fewer. For example, 7 with 2 and 1 gives 70,
        // which is out of 0..59, so it returns 7.
        int minValue = futureValue * (int)Math.Pow(10, maxDigitsCount - textDigitsCount);
        if (!_filterData.Range.Contains(minValue) && maxDigitsCount > textDigitsCount)
        {
            return futureValue * (int)Math.Pow(10, maxDigitsCount - textDigitsCount - 1);
        }
        return minValue;
    }

    /// <summary>
    /// Turns the trailing zeros after the first convertDigitsCount digits into nines, giving the
    /// largest value with the typed prefix. For example, 30 with 1 typed digit becomes 39. Zero
    /// maps straight to 9.
    /// </summary>
    private int GetPossibleMaxValue(int possibleMinValue, int convertDigitsCount)
    {
        if (possibleMinValue == 0)
        {
            return 9;
        }

        char[] possibleMinDigits = possibleMinValue.ToString().ToCharArray();
        for (int i = possibleMinDigits.Length - 1; i >= convertDigitsCount; --i)
        {
            if (possibleMinDigits[i] != '0')
            {
                break;
            }
            possibleMinDigits[i] = '9';
        }
        return int.Parse(new string(possibleMinDigits));
    }

    private void RequestNotifyPopup()
    {
        if (_isToastShown)
        {
            return;
        }
        _toast.Post();
    }
}
