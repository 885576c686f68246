using System.Runtime.InteropServices;
using Tizen.UI.Interop;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using static Tizen.UI.Interop.InputTextBase;

namespace Tizen.UI.Components;

/// <summary>
/// An abstract class implementation of the internal implementation of InputTextBase.
/// </summary>
public abstract class InputTextBaseImpl : TextBaseImpl
{
    /// <summary>
    /// Sets the placeholder property index.
    /// </summary>
    /// <returns>The property index for placeholder.</returns>
    protected abstract int GetPlaceholderPropertyIndex();

    /// <summary>
    /// Sets the editable property index.
    /// </summary>
    /// <returns>The property index for edit property.</returns>
    protected abstract int GetIsEditablePropertyIndex();

    /// <summary>
    /// Sets the the placeholder color property index.
    /// </summary>
    /// <returns>The property index for placeholder color.</returns>
    protected abstract int GetPlaceholderColorPropertyIndex();

    /// <summary>
    /// Sets the the maximum length property index.
    /// </summary>
    /// <returns>The property index for maximum length.</returns>
    protected abstract int GetMaximumLengthPropertyIndex();

    /// <summary>
    /// Sets the the input filter property index.
    /// </summary>
    /// <returns>The property index for filter.</returns>
    protected abstract int GetInputFilterPropertyIndex();

    /// <summary>
    /// Sets the cursor position property index.
    /// </summary>
    /// <returns>The property index for cursor position.</returns>
    protected abstract int GetCursorPositionPropertyIndex();

    /// <summary>
    /// Sets the the cursor color property index.
    /// </summary>
    /// <returns>The property index for cursor color.</returns>
    protected abstract int GetCursorColorPropertyIndex();

    /// <summary>
    /// Sets the the secondary cursor color property index.
    /// </summary>
    /// <returns>The property index for secondary cursor color.</returns>
    protected abstract int GetSecondaryCursorColorPropertyIndex();

    /// <summary>
    /// Sets the th cursor blink enabled property index.
    /// </summary>
    /// <returns>The property index for cusor blink enalbe.</returns>
    protected abstract int GetCursorBlinkEnabledPropertyIndex();

    /// <summary>
    /// Sets the the cursor blink interval property index.
    /// </summary>
    /// <returns>The property index for cusor blink interval.</returns>
    protected abstract int GetCursorBlinkIntervalPropertyIndex();

    /// <summary>
    /// Sets the the cursor blink duration property index.
    /// </summary>
    /// <returns>The property index for cusor blink duration.</returns>
    protected abstract int GetCursorBlinkDurationPropertyIndex();

    /// <summary>
    /// Sets the the cursor width index.
    /// </summary>
    /// <returns>The property index for cursor width.</returns>
    protected abstract int GetCursorWidthPropertyIndex();

    /// <summary>
    /// Sets the the selection enabled property index.
    /// </summary>
    /// <returns>The property index for selection enable.</returns>
    protected abstract int GetSelectionEnabledPropertyIndex();

    /// <summary>
    /// Sets the the selection color property index.
    /// </summary>
    /// <returns>The property index for selection color.</returns>
    protected abstract int GetSelectionColorPropertyIndex();

    /// <summary>
    /// Sets the the selected text property index.
    /// </summary>
    /// <returns>The property index for selected text.</returns>
    protected abstract int GetSelectedTextPropertyIndex();

    /// <summary>
    /// Sets the the selected text start index property index.
    /// </summary>
    /// <returns>The property index for selected start index.</returns>
    protected abstract int GetSelectedTextStartIndexPropertyIndex();

    /// <summary>
    /// Sets the the selected text end index property index.
    /// </summary>
    /// <returns>The property index for selected end index.</returns>
    protected abstract int GetSelectedTextEndIndexPropertyIndex();

    /// <summary>
    /// Sets the the enable grab handle enable property index.
    /// </summary>
    /// <returns>The property index for grab handle enable.</returns>
    protected abstract int GetEnableGrabHandlePropertyIndex();

    /// <summary>
    /// Sets the the grab handle popup property index.
    /// </summary>
    /// <returns>The property index for grab handle popup enable.</returns>
    protected abstract int GetEnableGrabHandlePopupPropertyIndex();

    /// <summary>
    /// Sets the the selection left image property index.
    /// </summary>
    /// <returns>The property index for selection handle left image.</returns>
    protected abstract int GetSelectionHandleLeftImagePropertyIndex();

    /// <summary>
    /// Sets the the selection right image property index.
    /// </summary>
    /// <returns>The property index for selection handle right image.</returns>
    protected abstract int GetSelectionHandleRightImagePropertyIndex();

    /// <summary>
    /// Sets the the selection pressed left image property index.
    /// </summary>
    /// <returns>The property index for selection handle pressed left image.</returns>
    protected abstract int GetSelectionHandlePressedLeftImagePropertyIndex();

    /// <summary>
    /// Sets the the selection pressed right image property index.
    /// </summary>
    /// <returns>The property index for selection handle pressed right image.</returns>
    protected abstract int GetSelectionHandlePressedRightImagePropertyIndex();

    /// <summary>
    /// Sets the input method setting property index.
    /// </summary>
    /// <returns>The property index for input method setting.</returns>
    protected abstract int GetInputMethodSettingPropertyIndex();

    /// <summary>
    /// Sets the input color property index.
    /// </summary>
    /// <returns>The property index for input color.</returns>
    protected abstract int GetInputColorPropertyIndex();

    /// <summary>
    /// Sets the input font family property index.
    /// </summary>
    /// <returns>The property index for input font family.</returns>
    protected abstract int GetInputFontFamilyPropertyIndex();

    /// <summary>
    /// Sets the input font style index.
    /// </summary>
    /// <returns>The property index for input font style.</returns>
    protected abstract int GetInputFontStylePropertyIndex();

    /// <summary>
    /// Sets the input point size property index.
    /// </summary>
    /// <returns>The property index for input text size.</returns>
    protected abstract int GetInputPointSizePropertyIndex();

    /// <summary>
    /// Selects the text for the specified range.
    /// </summary>
    /// <param name="startIndex">The start index of text range.</param>
    /// <param name="endIndex">The end index of text range.</param>
    protected abstract void DoSelectText(int startIndex, int endIndex);

    /// <summary>
    /// Selects the whole text.
    /// </summary>
    protected abstract void DoSelectWholeText();

    /// <summary>
    /// Claers the selection.
    /// </summary>
    protected abstract void DoClearSelection();

    /// <summary>
    /// Create a new instance of InputMethodContext.
    /// </summary>
    /// <returns>The new InputMethodContext instance</returns>
    protected abstract InputMethodContext DoCreateInputMethodContext();

    /// <summary>
    /// Connects 'text-changed' event to the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void ConnectTextChanged(IntPtr handler);

    /// <summary>
    /// Ddisconnects 'text-changed' event from the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void DisconnectTextChanged(IntPtr handler);

    /// <summary>
    /// Connects 'cursor-moved' event to the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void ConnectCursorMoved(IntPtr handler);

    /// <summary>
    /// Ddisconnects 'cursor-moved' event from the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void DisconnectCursorMoved(IntPtr handler);

    /// <summary>
    /// Connects 'maximum-length-reached' event to the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void ConnectMaximumLengthReached(IntPtr handler);

    /// <summary>
    /// Ddisconnects 'maximum-length-reached'event from the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void DisconnectMaximumLengthReached(IntPtr handler);

    /// <summary>
    /// Connects 'selection-changed' event to the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void ConnectSelectionChanged(IntPtr handler);

    /// <summary>
    /// Ddisconnects 'selection-changed' event from the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void DisconnectSelectionChanged(IntPtr handler);

    /// <summary>
    /// Connects 'selection-started' event to the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void ConnectSelectionStarted(IntPtr handler);

    /// <summary>
    /// Ddisconnects 'selection-started' event from the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void DisconnectSelectionStarted(IntPtr handler);

    /// <summary>
    /// Connects 'selection-cleared' event to the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void ConnectSelectionCleared(IntPtr handler);

    /// <summary>
    /// Ddisconnects 'selection-cleared' event from the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void DisconnectSelectionCleared(IntPtr handler);

    /// <summary>
    /// Connects 'input-filtered' event to the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void ConnectInputFiltered(IntPtr handler);

    /// <summary>
    /// Ddisconnects 'input-filtered' event from the native object.
    /// </summary>
    /// <param name="handler">The delegate handle to connect.</param>
    protected abstract void DisconnectInputFiltered(IntPtr handler);

    /// <summary>
    /// Each managed event keeps two fields: the subscriber list, and the delegate passed to native
    /// code as a function pointer. The delegate field keeps that delegate reachable, because native
    /// code holds only the raw pointer and the garbage collector cannot see it. If the delegate
    /// were collected while still connected, the next native callback would call into freed memory.
    /// </summary>
    private EventHandler? _textChanged;
    private NoArgsEventDelegate? _textChangedHandler;
    private EventHandler? _cursorMoved;
    private CursorMovedDelegate? _cursorMovedHandler;
    private EventHandler? _maximumLengthReached;
    private NoArgsEventDelegate? _maximumLengthReachedHandler;
    private EventHandler? _selectionChanged;
    private NoArgsEventDelegate? _selectionChangedHandler;
    private EventHandler? _selectionStarted;
    private NoArgsEventDelegate? _selectionStartedHandler;
    private EventHandler? _selectionCleared;
    private NoArgsEventDelegate? _selectionClearedHandler;
    /// <summary>
    /// Created lazily by the InputMethodContext property and reused after that, so at most one
    /// context exists per instance.
    /// </summary>
    private InputMethodContext? _inputMethodContext;
    /// <summary>
    /// Stays at its default until InputFontStyle is first read or set. A default value here means
    /// "not yet read from the native font style", not "no style".
    /// </summary>
    private FontStyle _inputFontStyle;

    /// <inheritdoc cref="InputTextImpl"/>
    public InputTextBaseImpl()
    {
    }

    /// <inheritdoc/>
    public event EventHandler? TextChanged
    {
        add
        {
            // The native signal is connected only when the first subscriber arrives, so there is
            // one native connection no matter how many managed handlers are added. The check must
            // come before the += below; otherwise the list would no longer be null and the
            // connection would never be made.
            if (_textChanged == null)
            {
                // Stored in a field before the pointer is taken, so the same delegate instance
                // stays alive for the whole connection and can be found again to disconnect it.
                _textChangedHandler = OnTextChanged;
                ConnectTextChanged(Marshal.GetFunctionPointerForDelegate(_textChangedHandler));
            }
            _textChanged += value;
        }
        remove
        {
            // The removal happens first, so the null check below sees the list after this handler
            // is gone. The native side is disconnected only when the last subscriber leaves.
            _textChanged -= value;
            // The handler check covers removing a handler that was never added while nothing is
            // connected, which would otherwise call Disconnect with a null delegate.
            if (_textChanged == null && _textChangedHandler != null)
            {
                // The pointer must come from the same delegate instance that was connected. A new
                // delegate built from OnTextChanged would give a pointer the native side does not
                // know.
                DisconnectTextChanged(Marshal.GetFunctionPointerForDelegate(_textChangedHandler));
                _textChangedHandler = null;
            }
        }
    }

    /// <inheritdoc/>
    public event EventHandler? CursorMoved
    {
        add
        {
            // Same connect-on-first-subscriber pattern as TextChanged. It uses CursorMovedDelegate
            // because the native callback also passes the old cursor position.
            if (_cursorMoved == null)
            {
                _cursorMovedHandler = OnCursorMoved;
                ConnectCursorMoved(Marshal.GetFunctionPointerForDelegate(_cursorMovedHandler));
            }
            _cursorMoved += value;
        }
        remove
        {
            // Same disconnect-on-last-subscriber rule as TextChanged.
            _cursorMoved -= value;
            if (_cursorMoved == null && _cursorMovedHandler != null)
            {
                DisconnectCursorMoved(Marshal.GetFunctionPointerForDelegate(_cursorMovedHandler));
                _cursorMovedHandler = null;
            }
        }
    }

    /// <inheritdoc/>
    public event EventHandler? MaximumLengthReached
    {
        add
        {
            // Same connect-on-first-subscriber pattern as TextChanged.
            if (_maximumLengthReached == null)
            {
                _maximumLengthReachedHandler = OnMaximumLengthReached;
                ConnectMaximumLengthReached(Marshal.GetFunctionPointerForDelegate(_maximumLengthReachedHandler));
            }
            _maximumLengthReached += value;
        }
        remove
        {
            _maximumLengthReached -= value;
            if (_maximumLengthReached == null && _maximumLengthReachedHandler != null)
            {
                DisconnectMaximumLengthReached(Marshal.GetFunctionPointerForDelegate(_maximumLengthReachedHandler));
                _maximumLengthReachedHandler = null;
            }
        }
    }

    /// <summary>
    /// Event raised when the text selection has been changed.
    /// </summary>
    public event EventHandler? SelectionChanged
    {
        add
        {
            // Same connect-on-first-subscriber pattern as TextChanged.
            if (_selectionChanged == null)
            {
                _selectionChangedHandler = OnSelectionChanged;
                ConnectSelectionChanged(Marshal.GetFunctionPointerForDelegate(_selectionChangedHandler));
            }
            _selectionChanged += value;
        }
        remove
        {
            _selectionChanged -= value;
            if (_selectionChanged == null && _selectionChangedHandler != null)
            {
                DisconnectSelectionChanged(Marshal.GetFunctionPointerForDelegate(_selectionChangedHandler));
                _selectionChangedHandler = null;
            }
        }
    }

    /// <summary>
    /// Event raised when the text selection has been started.
    /// </summary>
    public event EventHandler? SelectionStarted
    {
        add
        {
            // Same connect-on-first-subscriber pattern as TextChanged.
            if (_selectionStarted == null)
            {
                _selectionStartedHandler = OnSelectionStarted;
                ConnectSelectionStarted(Marshal.GetFunctionPointerForDelegate(_selectionStartedHandler));
            }
            _selectionStarted += value;
        }
        remove
        {
            _selectionStarted -= value;
            if (_selectionStarted == null && _selectionStartedHandler != null)
            {
                DisconnectSelectionStarted(Marshal.GetFunctionPointerForDelegate(_selectionStartedHandler));
                _selectionStartedHandler = null;
            }
        }
    }

    /// <summary>
    /// Event raised when the text selection has been cleared.
    /// </summary>
    public event EventHandler? SelectionCleared
    {
        add
        {
            // Same connect-on-first-subscriber pattern as TextChanged.
            if (_selectionCleared == null)
            {
                _selectionClearedHandler = OnSelectionCleared;
                ConnectSelectionCleared(Marshal.GetFunctionPointerForDelegate(_selectionClearedHandler));
            }
            _selectionCleared += value;
        }
        remove
        {
            _selectionCleared -= value;
            if (_selectionCleared == null && _selectionClearedHandler != null)
            {
                DisconnectSelectionCleared(Marshal.GetFunctionPointerForDelegate(_selectionClearedHandler));
                _selectionClearedHandler = null;
            }
        }
    }

    /// <summary>
    /// Gets and sets edit able boolean value.
    /// </summary>
    public bool IsEditable
    {
        get
        {
            DaliProperty.Get(Owner, GetIsEditablePropertyIndex(), out bool value);
            return value;
        }
        set
        {
            DaliProperty.Set(Owner, GetIsEditablePropertyIndex(), value);
        }
    }

    /// <summary>
    /// Gets or sets a place holder text to be displayed when the text entry is empty and out of focus.
    /// </summary>
    public string Placeholder
    {
        get
        {
            DaliProperty.Get(Owner, GetPlaceholderPropertyIndex(), out string value);
            // A null string from the native property is turned into an empty string, so callers
            // never get null.
            return value ?? string.Empty;
        }
        set
        {
            // Null is stored as an empty string. The same value is passed to OnPlaceholderChanged
            // so that subclasses see exactly what was set.
            DaliProperty.Set(Owner, GetPlaceholderPropertyIndex(), value ?? string.Empty);
            OnPlaceholderChanged(value ?? string.Empty);
        }
    }

    /// <summary>
    /// Gets or sets the color of the placeholder.
    /// </summary>
    public Color PlaceholderColor
    {
        get
        {
            DaliProperty.Get(Owner, GetPlaceholderColorPropertyIndex(), out Color value);
            return value;
        }
        set
        {
            DaliProperty.Set(Owner, GetPlaceholderColorPropertyIndex(), value);
        }
    }

    /// <summary>
    /// Gets or sets the maximum length of the text in TextEntry.
    /// </summary>
    public int MaximumLength
    {
        get
        {
            DaliProperty.Get(Owner, GetMaximumLengthPropertyIndex(), out int value);
            return value;
        }
        set
        {
            DaliProperty.Set(Owner, GetMaximumLengthPropertyIndex(), value);
        }
    }

    /// <summary>
    /// Gets or sets the cursor position.
    /// </summary>
    public int CursorPosition
    {
        get
        {
            DaliProperty.Get(Owner, GetCursorPositionPropertyIndex(), out int value);
            return value;
        }
        set
        {
            DaliProperty.Set(Owner, GetCursorPositionPropertyIndex(), value);
        }
    }

    /// <summary>
    /// Determines whether text selection is enabled or disabled.
    /// </summary>
    public bool SelectionEnabled
    {
        get
        {
            DaliProperty.Get(Owner, GetSelectionEnabledPropertyIndex(), out bool value);
            return value;
        }
        set
        {
            DaliProperty.Set(Owner, GetSelectionEnabledPropertyIndex(), value);
        }
    }

    /// <summary>
    /// Gets the selected text.
    /// </summary>
    public string SelectedText
    {
        get
        {
            DaliProperty.Get(Owner, GetSelectedTextPropertyIndex(), out string value);
            // Read-only. Selection is changed through SelectText, SelectWholeText and
            // ClearSelection. A null from native code becomes an empty string.
            return value ?? string.Empty;
        }
    }

    /// <summary>
    /// Gets the selected text index.
    /// </summary>
    public ClosedRange<int> SelectedTextIndex
    {
        get
        {
            // Start and end are read as two separate property gets, not as one atomic read.
            DaliProperty.Get(Owner, GetSelectedTextStartIndexPropertyIndex(), out int start);
            DaliProperty.Get(Owner, GetSelectedTextEndIndexPropertyIndex(), out int end);
            return new(start, end);
        }
    }

    /// <summary>
    /// Gets the InputMethodContext.
    /// </summary>
    public InputMethodContext InputMethodContext => _inputMethodContext ??= DoCreateInputMethodContext();

    /// <summary>
    /// Gets or sets the input color.
    /// </summary>
    public Color InputColor
    {
        get
        {
            DaliProperty.Get(Owner, GetInputColorPropertyIndex(), out Color value);
            return value;
        }
        set
        {
            DaliProperty.Set(Owner, GetInputColorPropertyIndex(), value);
        }
    }

    /// <summary>
    /// Gets or sets the input font family name.
    /// </summary>
    public string InputFontFamily
    {
        get
        {
            DaliProperty.Get(Owner, GetInputFontFamilyPropertyIndex(), out string value);
            return value ?? string.Empty;
        }
        set
        {
            DaliProperty.Set(Owner, GetInputFontFamilyPropertyIndex(), value ?? string.Empty);
        }
    }

    /// <summary>
    /// Gets or sets the input font width.
    /// </summary>
    public FontWidth InputFontWidth
    {
        // Width, weight and slant share one cached FontStyle. Each setter changes only its own
        // part and writes the whole style back, so the other two parts keep their values.
        get => InputFontStyle.Width;
        set
        {
            var style = InputFontStyle;
            style.Width = value;
            InputFontStyle = style;
        }
    }

    /// <summary>
    /// Gets or sets the input font weight.
    /// </summary>
    public FontWeight InputFontWeight
    {
        get => InputFontStyle.Weight;
        set
        {
            var style = InputFontStyle;
            style.Weight = value;
            InputFontStyle = style;
        }
    }

    /// <summary>
    /// Gets or sets the input font slant.
    /// </summary>
    public FontSlant InputFontSlant
    {
        get => InputFontStyle.Slant;
        set
        {
            var style = InputFontStyle;
            style.Slant = value;
            InputFontStyle = style;
        }
    }

    /// <summary>
    /// Gets or sets the input font size in pixel.
    /// </summary>
    public float InputFontSize
    {
        // The public size is in pixels, while the native property is in points. The getter and
        // setter convert through DisplayMetrics in opposite directions.
        get => DisplayMetrics.PointToPixel(InputPointSize);
        set => InputPointSize = DisplayMetrics.ToPoint(value);
    }

    private FontStyle InputFontStyle
    {
        get
        {
            // On first read, the style is seeded from the control's general font style. Without
            // this, changing only the width would write a default weight and slant over the
            // current ones.
            if (_inputFontStyle == default)
            {
                _inputFontStyle = GetDefaultInputFontStyle();
            }

            return _inputFontStyle;
        }
        set
        {
            // The cache is updated before the native set, so a later read returns this value
            // without a round trip to native code.
            _inputFontStyle = value;
            using var val = value.ToValue();
            DaliProperty.Set(Owner, GetInputFontStylePropertyIndex(), val);
            // A different input font style can change the text's measured size, so layout is asked
            // to measure again.
            SizeInvalidated();
        }
    }

    private FontStyle GetDefaultInputFontStyle()
    {
        // The native font style is a map of description strings keyed by "width", "weight" and
        // "slant". A missing key gives an empty string, which is then passed to
        // GetValueByDescription.
        using var fontStyleMap = PropertyMap.NewPropertyMap();
        DaliProperty.Get(Owner, GetFontStylePropertyIndex(), fontStyleMap);
        var widthValue = fontStyleMap.Find("width")?.ToStr() ?? string.Empty;
        var weightValue = fontStyleMap.Find("weight")?.ToStr() ?? string.Empty;
        var slantValue = fontStyleMap.Find("slant")?.ToStr() ?? string.Empty;
        var fontStyle = new FontStyle()
        {
            Width = EnumExtensions.GetValueByDescription<FontWidth>(widthValue),
            Weight = EnumExtensions.GetValueByDescription<FontWeight>(weightValue),
            Slant = EnumExtensions.GetValueByDescription<FontSlant>(slantValue),
        };
        return fontStyle;
    }

    private float InputPointSize
    {
        get
        {
            DaliProperty.Get(Owner, GetInputPointSizePropertyIndex(), out float value);
            return value;
        }
        set
        {
            DaliProperty.Set(Owner, GetInputPointSizePropertyIndex(), value);
        }
    }

    internal void SetInputFilter(string include, string? exclude = null)
    {
        using var filterMap = PropertyMap.NewPropertyMap();
        // Both keys are always written. A null include or exclude becomes an empty string, so each
        // call replaces the whole filter instead of merging with the previous one.
        filterMap.Add((int)InputFilterType.AcceptedCharacters, include ?? string.Empty);
        filterMap.Add((int)InputFilterType.ExcludedCharacters, exclude ?? string.Empty);
        DaliProperty.Set(Owner, GetInputFilterPropertyIndex(), filterMap.ToValue());
    }

    /// <inheritdoc cref="InputTextBase.SetCursorColor(Color)"/>
    public void SetCursorColor(Color value)
    {
        // Checks that the native handle is valid before writing. The selection, grab handle and
        // image setters below do not make this check.
        CheckValidNativeHandle();
        DaliProperty.Set(Owner, GetCursorColorPropertyIndex(), value);
    }

    /// <inheritdoc cref="InputTextBase.SetSecondaryCursorColor(Color)"/>
    public void SetSecondaryCursorColor(Color value)
    {
        CheckValidNativeHandle();
        DaliProperty.Set(Owner, GetSecondaryCursorColorPropertyIndex(), value);
    }

    /// <inheritdoc cref="InputTextBase.SetCursorWidth(int)"/>
    public void SetCursorWidth(int value)
    {
        CheckValidNativeHandle();
        DaliProperty.Set(Owner, GetCursorWidthPropertyIndex(), value);
    }

    /// <inheritdoc cref="InputTextBase.SetCursorBlinkInterval(float)"/>
    public void SetCursorBlink(float interval, float duration)
    {
        CheckValidNativeHandle();
        // Blinking is switched on first, then interval and duration are written. Calling this
        // method always turns blinking on, even if it was off before.
        DaliProperty.Set(Owner, GetCursorBlinkEnabledPropertyIndex(), true);
        DaliProperty.Set(Owner, GetCursorBlinkIntervalPropertyIndex(), interval);
        DaliProperty.Set(Owner, GetCursorBlinkDurationPropertyIndex(), duration);
    }

    /// <inheritdoc cref="InputTextBase.SetCursorBlinkDuration(float)"/>
    public void UnsetCursorBlink()
    {
        CheckValidNativeHandle();
        // Only the enabled flag is cleared. The last interval and duration stay in the native
        // properties, and a later SetCursorBlink call writes new ones anyway.
        DaliProperty.Set(Owner, GetCursorBlinkEnabledPropertyIndex(), false);
    }

    /// <summary>
    /// Sets the color of the selection.
    /// </summary>
    /// <param name="color">The selection color to be set.</param>
    public void SetSelectionColor(Color color)
    {
        DaliProperty.Set(Owner, GetSelectionColorPropertyIndex(), color);
    }

    /// <summary>
    /// Selects the text for the text range. The selected text's index starts with 0.
    /// </summary>
    /// <param name="startIndex">The start index of text range.</param>
    /// <param name="endIndex">The end index of text range.</param>
    /// <exception cref="ArgumentOutOfRangeException">When startIndex is less then 0.</exception>
    /// <exception cref="ArgumentOutOfRangeException">When endIndex is less then 0.</exception>
    public void SelectText(int startIndex, int endIndex)
    {
        // Only negative values are rejected here. An end before the start, or an index past the
        // end of the text, is passed to DoSelectText unchanged.
        if (startIndex < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(startIndex), "Value is less than zero");
        }

        if (endIndex < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(endIndex), "Value is less than zero");
        }

        DoSelectText(startIndex, endIndex);
    }

    /// <summary>
    /// Selects the whole text.
    /// </summary>
    public void SelectWholeText()
    {
        DoSelectWholeText();
    }

    /// <summary>
    /// Clears the selection.
    /// </summary>
    public void ClearSelection()
    {
        DoClearSelection();
    }

    /// <summary>
    /// Enables the grab handle. Grab handles provide a way to change the cursor position.
    /// </summary>
    /// <remarks>
    /// Once grab handle has been enabled, it is possible to select the text, if the text is editable.
    /// </remarks>
    /// <param name="enable"><see langword="true"/> if grab handle is enabled, <see langword="false"/> otherwise.</param>
    public void EnableGrabHandle(bool enable)
    {
        DaliProperty.Set(Owner, GetEnableGrabHandlePropertyIndex(), enable);
    }

    /// <summary>
    /// Enables the grab handle popup.
    /// </summary>
    /// <remarks>
    /// The grab handle popup provides additional operations such as Cut, Copy, Paste and Select All.
    /// </remarks>
    /// <param name="enable"><see langword="true"/> if grab handle popup is enabled, <see langword="false"/> otherwise.</param>
    public void EnableGrabHandlePopup(bool enable)
    {
        DaliProperty.Set(Owner, GetEnableGrabHandlePopupPropertyIndex(), enable);
    }

    /// <summary>
    /// Sets image resource as handle image for left and right.
    /// </summary>
    /// <param name="leftResourceUrl">The resource url for left image.</param>
    /// <param name="rightResourceUrl">The resource url for right image.</param>
    public void SetSelectionHandleImage(string leftResourceUrl, string rightResourceUrl)
    {
        // Null URLs are sent as empty strings. The left and right images are set as two separate
        // writes.
        DaliProperty.Set(Owner, GetSelectionHandleLeftImagePropertyIndex(), leftResourceUrl ?? string.Empty);
        DaliProperty.Set(Owner, GetSelectionHandleRightImagePropertyIndex(), rightResourceUrl ?? string.Empty);
    }

    /// <summary>
    /// Sets image resource as pressed handle image for left and right.
    /// </summary>
    /// <param name="leftResourceUrl">The resource url for left image.</param>
    /// <param name="rightResourceUrl">The resource url for right image.</param>
    public void SetSelectionHandlePressedImage(string leftResourceUrl, string rightResourceUrl)
    {
        DaliProperty.Set(Owner, GetSelectionHandlePressedLeftImagePropertyIndex(), leftResourceUrl ?? string.Empty);
        DaliProperty.Set(Owner, GetSelectionHandlePressedRightImagePropertyIndex(), rightResourceUrl ?? string.Empty);
    }

    /// <summary>
    /// Set the capital mode of Input Method.
    /// </summary>
    /// <param name="capitalMode">The mode of Capital.</param>
    public void SetInputMethodCapitalMode(AutoCapital capitalMode)
    {
        // Each of these helpers sends a new InputMethodSetting with only one member set. What
        // happens to members that are left unset depends on InputMethodSetting.ToValue.
        SetInputMethodSetting(new InputMethodSetting
        {
            AutoCapital = capitalMode,
        });
    }

    /// <summary>
    /// Set the panel layout style of Input Method.
    /// </summary>
    /// <param name="panelLayout">The style of panel layout.</param>
    public void SetInputMethodPanelType(PanelLayout panelLayout)
    {
        SetInputMethodSetting(new InputMethodSetting
        {
            PanelLayout = panelLayout,
        });
    }

    /// <summary>
    /// Set the action button title of Input Method.
    /// </summary>
    /// <param name="actionButtonTitle">The title of action button.</param>
    public void SetInputMethodActionButtonTitle(ActionButtonTitle actionButtonTitle)
    {
        SetInputMethodSetting(new InputMethodSetting
        {
            ActionButton = actionButtonTitle,
        });
    }

    /// <inheritdoc/>
    protected override void OnInitialized()
    {
        base.OnInitialized();
        // The length limit starts at int.MaxValue, so by default text length is not limited. This
        // runs after base.OnInitialized, so this value overrides anything set during base
        // initialization.
        MaximumLength = int.MaxValue;
    }

    /// <summary>
    /// Called when the placeholder has been changed.
    /// </summary>
    /// <param name="placeholder">The placeholder.</param>
    protected virtual void OnPlaceholderChanged(string placeholder)
    {
    }

    private void OnTextChanged(IntPtr handle)
    {
        // Native callbacks can still arrive after disposal, so they are ignored once IsDisposed is
        // set. Text-change notifications are also suppressed while ShouldBlockTextChangedEvent is
        // true.
        if (IsDisposed || ShouldBlockTextChangedEvent)
        {
            return;
        }

        _textChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// oldPosition is required to match the native callback signature. It is not passed on to
    /// subscribers, who get only EventArgs.Empty.
    /// </summary>
    private void OnCursorMoved(IntPtr handle, uint oldPosition)
    {
        if (IsDisposed)
        {
            return;
        }

        _cursorMoved?.Invoke(this, EventArgs.Empty);
    }

    private void OnMaximumLengthReached(IntPtr handle)
    {
        if (IsDisposed)
        {
            return;
        }

        _maximumLengthReached?.Invoke(this, EventArgs.Empty);
    }

    private void OnSelectionChanged(IntPtr handle)
    {
        if (IsDisposed)
        {
            return;
        }

        _selectionChanged?.Invoke(this, EventArgs.Empty);
    }

    private void OnSelectionStarted(IntPtr handle)
    {
        if (IsDisposed)
        {
            return;
        }

        _selectionStarted?.Invoke(this, EventArgs.Empty);
    }

    private void OnSelectionCleared(IntPtr handle)
    {
        if (IsDisposed)
        {
            return;
        }

        _selectionCleared?.Invoke(this, EventArgs.Empty);
    }

    private void SetInputMethodSetting(InputMethodSetting setting)
    {
        // The converted value is disposed once the native set returns.
        using var val = setting.ToValue();
        DaliProperty.Set(Owner, GetInputMethodSettingPropertyIndex(), val);
    }

    /// <summary>
    /// Cdecl matches the calling convention the native signal expects. These delegate shapes must
    /// match the native callback signatures exactly, or the call stack becomes corrupted.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void CursorMovedDelegate(IntPtr handle, uint oldPosition);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void NoArgsEventDelegate(IntPtr handle);
}
