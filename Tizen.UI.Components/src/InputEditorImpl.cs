/*
 * Backs a text editor control on top of InputTextBaseImpl. It creates the native editor object and
 * returns, for each shared text feature, the property key from the TextEditor group. It also
 * routes each text event to the matching native editor signal. All signal wiring goes through one
 * private connect helper and one disconnect helper, and each helper checks for a native error
 * after the call. Line spacing is held in two managed fields, and UpdateLineHeight turns them into
 * a pair of native properties whenever either one changes.
 */
using System;
using Tizen.UI.Internal;

namespace Tizen.UI.Components;

public class InputEditorImpl : InputTextBaseImpl
{
    /// <summary>
    /// Read either as a multiplier or as an absolute minimum line size, depending on
    /// _isAbsoluteLineHeight. It starts at 1, so the default relative mode writes a
    /// RelativeLineHeight of 1.
    /// </summary>
    private float _lineHeight = 1f;

    /// <summary>
    /// Chooses how _lineHeight is applied. False, the default, treats it as relative; true treats
    /// it as a minimum line size.
    /// </summary>
    private bool _isAbsoluteLineHeight;

    /// <summary>
    /// No managed copy is kept, so the getter always returns what the native object currently
    /// holds. The enum and the native integer are cast directly to each other, so their numeric
    /// values have to line up one to one.
    /// </summary>
    public LineBreakMode LineBreakMode
    {
        get
        {
            // The key comes from the TextEditor group, matching the native text editor object.
            DaliProperty.Get(Owner, DaliPropertyKey.TextEditor.LineWrapMode, out int val);
            return (LineBreakMode)val;
        }
        set
        {
            DaliProperty.Set(Owner, DaliPropertyKey.TextEditor.LineWrapMode, (int)value);
        }
    }

    public int LineCount
    {
        get
        {
            // The count is queried from native code on every access rather than cached, so it
            // tracks text and wrapping changes made since the last read.
            DaliProperty.Get(Owner, DaliPropertyKey.TextEditor.LineCount, out int val);
            // Any negative native result is clamped, so callers never see a count below 0; for
            // example, -1 is returned as 0.
            return Math.Max(0, val);
        }
    }

    /// <summary>
    /// Only a real change reaches native code. Assigning the value it already holds skips
    /// UpdateLineHeight and the size invalidation that follows it.
    /// </summary>
    public float LineHeight
    {
        get
        {
            return _lineHeight;
        }
        set
        {
            if (_lineHeight != value)
            {
                _lineHeight = value;
                UpdateLineHeight();
            }
        }
    }

    /// <summary>
    /// Switching modes reapplies the current _lineHeight under the new reading. For example, 24 set
    /// as a multiplier becomes a 24 minimum line size once this is set to true.
    /// </summary>
    public bool IsAbsoluteLineHeight
    {
        get
        {
            return _isAbsoluteLineHeight;
        }
        set
        {
            if (_isAbsoluteLineHeight != value)
            {
                _isAbsoluteLineHeight = value;
                UpdateLineHeight();
            }
        }
    }

    protected override IntPtr CreateNativeHandle()
    {
        return Interop.TextEditor.New(true);
    }

    /// <summary>
    /// Each Get...PropertyIndex override below returns one key from the TextEditor group. A key
    /// taken from another control's group would make the shared text feature read or write an
    /// unrelated property on this editor.
    /// </summary>
    protected override int GetTextPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.TEXT;
    }

    protected override int GetFontFamilyPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.FontFamily;
    }

    protected override int GetTextColorPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.TextColor;
    }

    protected override int GetPixelSizePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.PixelSize;
    }

    protected override int GetMarkupEnabledPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.EnableMarkup;
    }

    protected override int GetFontStylePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.FontStyle;
    }

    protected override int GetUnderlinePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.UNDERLINE;
    }

    protected override int GetOutlinePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.OUTLINE;
    }

    protected override int GetStrikethroughPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.Strikethrough;
    }

    protected override int GetTextDropShadowPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SHADOW;
    }

    protected override int GetFontSizeScalePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.FontSizeScale;
    }

    protected override int GetHorizontalAlignmentPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.HorizontalAlignment;
    }

    protected override int GetVerticalAlignmentPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.VerticalAlignment;
    }

    protected override int GetEllipsisPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.ELLIPSIS;
    }

    protected override int GetEllipsisPositionPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.EllipsisPosition;
    }

    protected override int GetPlaceholderPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.PlaceholderText;
    }

    protected override int GetIsEditablePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.EnableEditing;
    }

    protected override int GetPlaceholderColorPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.PlaceholderTextColor;
    }

    protected override int GetMaximumLengthPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.MaxLength;
    }

    protected override int GetInputFilterPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.InputFilter;
    }

    protected override int GetCursorPositionPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.PrimaryCursorPosition;
    }

    protected override int GetCursorColorPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.PrimaryCursorColor;
    }

    protected override int GetSecondaryCursorColorPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SecondaryCursorColor;
    }

    protected override int GetCursorBlinkEnabledPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.EnableCursorBlink;
    }

    protected override int GetCursorBlinkIntervalPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.CursorBlinkInterval;
    }

    protected override int GetCursorBlinkDurationPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.CursorBlinkDuration;
    }

    protected override int GetCursorWidthPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.CursorWidth;
    }

    protected override int GetSelectionEnabledPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.EnableSelection;
    }

    protected override int GetSelectionColorPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectionHighlightColor;
    }

    protected override int GetSelectedTextPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectedText;
    }

    protected override int GetSelectedTextStartIndexPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectedTextStart;
    }

    protected override int GetSelectedTextEndIndexPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectedTextEnd;
    }

    protected override int GetEnableGrabHandlePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.EnableGrabHandle;
    }

    protected override int GetEnableGrabHandlePopupPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.EnableGrabHandlePopup;
    }

    protected override int GetSelectionHandleLeftImagePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectionHandleImageLeft;
    }

    protected override int GetSelectionHandleRightImagePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectionHandleImageRight;
    }

    protected override int GetSelectionHandlePressedLeftImagePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectionHandlePressedImageLeft;
    }

    protected override int GetSelectionHandlePressedRightImagePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.SelectionHandlePressedImageRight;
    }

    protected override int GetInputMethodSettingPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.InputMethodSettings;
    }

    protected override int GetInputColorPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.InputColor;
    }

    protected override int GetInputFontFamilyPropertyIndex()
    {
        return DaliPropertyKey.TextEditor.InputFontFamily;
    }

    protected override int GetInputFontStylePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.InputFontStyle;
    }

    protected override int GetInputPointSizePropertyIndex()
    {
        return DaliPropertyKey.TextEditor.InputPointSize;
    }

    /// <summary>
    /// Each Connect/Disconnect pair looks up its native signal from Handle on every call rather
    /// than caching the signal pointer. The handler pointer is passed through unchanged.
    /// </summary>
    protected override void ConnectAnchorClicked(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.AnchorClickedSignal(Handle), handler);
    }

    protected override void DisconnectAnchorClicked(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.AnchorClickedSignal(Handle), handler);
    }

    protected override void ConnectTextChanged(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.TextChangedSignal(Handle), handler);
    }

    protected override void DisconnectTextChanged(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.TextChangedSignal(Handle), handler);
    }

    protected override void ConnectCursorMoved(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.CursorPositionChangedSignal(Handle), handler);
    }

    protected override void DisconnectCursorMoved(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.CursorPositionChangedSignal(Handle), handler);
    }

    protected override void ConnectMaximumLengthReached(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.MaxLengthReachedSignal(Handle), handler);
    }

    protected override void DisconnectMaximumLengthReached(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.MaxLengthReachedSignal(Handle), handler);
    }

    protected override void ConnectSelectionChanged(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.SelectionChangedSignal(Handle), handler);
    }

    protected override void DisconnectSelectionChanged(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.SelectionChangedSignal(Handle), handler);
    }

    protected override void ConnectSelectionStarted(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.SelectionStartedSignal(Handle), handler);
    }

    protected override void DisconnectSelectionStarted(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.SelectionStartedSignal(Handle), handler);
    }

    protected override void ConnectSelectionCleared(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.SelectionClearedSignal(Handle), handler);
    }

    protected override void DisconnectSelectionCleared(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.SelectionClearedSignal(Handle), handler);
    }

    /// <summary>
    /// These two calls use the editor's input-filtered signal accessor on the editor handle and
    /// connect it through the editor's own connect and disconnect helpers.
    /// </summary>
    protected override void ConnectInputFiltered(IntPtr handler)
    {
        ConnectTextEditorSignal(Interop.TextEditor.InputFilteredSignal(Handle), handler);
    }

    protected override void DisconnectInputFiltered(IntPtr handler)
    {
        DisconnectTextEditorSignal(Interop.TextEditor.InputFilteredSignal(Handle), handler);
    }

    /// <summary>
    /// The native call returns the index for the tag. The error check runs before that index is
    /// returned, so an error reported by the native registration surfaces here instead of leaving
    /// the caller with the value.
    /// </summary>
    protected override int RegisterFontVariationProperty(string tag)
    {
        int result = Interop.TextEditor.RegisterFontVariationProperty(Handle, tag);
        NDalicPINVOKE.ThrowExceptionIfExists();
        return result;
    }

    /// <summary>
    /// The indices are cast to uint without range checks, so a negative index wraps around; for
    /// example, -1 becomes 4294967295.
    /// </summary>
    protected override void DoSelectText(int startIndex, int endIndex)
    {
        Interop.TextEditor.SelectText(Handle, (uint)startIndex, (uint)endIndex);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// Like every other native call in this class, the call is followed at once by
    /// ThrowExceptionIfExists. This way any native error is raised inside the method that caused
    /// it.
    /// </summary>
    protected override void DoSelectWholeText()
    {
        Interop.TextEditor.SelectWholeText(Handle);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    protected override void DoClearSelection()
    {
        Interop.TextEditor.SelectNone(Handle);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// Wraps the editor's native input method context, fetched through Handle, in a new managed
    /// InputMethodContext. The error check runs before the wrapper is handed back.
    /// </summary>
    protected override InputMethodContext DoCreateInputMethodContext()
    {
        InputMethodContext result = new InputMethodContext(Interop.TextEditor.GetInputMethodContext(Handle), true);
        NDalicPINVOKE.ThrowExceptionIfExists();
        return result;
    }

    /// <summary>
    /// Shared by every Connect override, so each signal connection gets the same native error check
    /// without repeating it in the overrides.
    /// </summary>
    private void ConnectTextEditorSignal(IntPtr signal, IntPtr handler)
    {
        Interop.TextEditor.TextEditorSignalConnect(signal, handler);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// The counterpart of ConnectTextEditorSignal, used by every Disconnect override, so
    /// disconnections are checked the same way.
    /// </summary>
    private void DisconnectTextEditorSignal(IntPtr signal, IntPtr handler)
    {
        Interop.TextEditor.TextEditorSignalDisconnect(signal, handler);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// Writes both native properties in either mode, so a value left by the other mode never
    /// lingers. With relative 1.5, MinLineSize becomes 0 and RelativeLineHeight becomes 1.5. With
    /// absolute 24, RelativeLineHeight becomes 1 and MinLineSize becomes 24.
    /// </summary>
    private void UpdateLineHeight()
    {
        if (!_isAbsoluteLineHeight)
        {
            // Resetting MinLineSize to 0 clears any size left over from absolute mode, so only the
            // multiplier shapes the spacing.
            SetMinLineSize(0f);
            SetRelativeLineHeight(_lineHeight);
        }
        else
        {
            // The multiplier is reset to 1 so an earlier relative value does not scale lines on
            // top of the absolute size.
            SetRelativeLineHeight(1f);
            SetMinLineSize(_lineHeight);
        }
        // Called once, after both properties are written and whichever branch ran, so the
        // invalidation follows the final pair of values.
        SizeInvalidated();
    }

    /// <summary>
    /// This setter and SetRelativeLineHeight write straight through Owner and keep nothing back.
    /// The two private fields are therefore the only record of which mode and value were asked for.
    /// </summary>
    private void SetMinLineSize(float value)
    {
        DaliProperty.Set(Owner, DaliPropertyKey.TextEditor.MinLineSize, value);
    }

    private void SetRelativeLineHeight(float value)
    {
        DaliProperty.Set(Owner, DaliPropertyKey.TextEditor.RelativeLineHeight, value);
    }
}
