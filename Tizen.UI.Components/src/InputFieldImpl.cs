/*
 * Backs a text field control on top of InputTextBaseImpl. It creates the native field object,
 * returns TextField-group property keys for each shared text feature, and wires text events to the
 * field's native signals through checked connect and disconnect helpers. It also adds a password
 * mode, sent to native code as a hidden-input settings map. It adds a focused placeholder that
 * mirrors the normal placeholder, or is blanked, depending on ShowPlaceholderOnFocus. Both the
 * ShowPlaceholderOnFocus setter and OnPlaceholderChanged write that focused placeholder through
 * SetPlaceholderFocused, so it stays in step whichever one changes last.
 */
using System;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Components;

public class InputFieldImpl : InputTextBaseImpl
{
    /// <summary>
    /// Kept so that OnPlaceholderChanged can decide whether a newly set placeholder is also written
    /// as the focused placeholder.
    /// </summary>
    private bool _showPlaceholderOnFocus;

    /// <summary>
    /// A managed copy that the getter returns. The native hidden-input settings are never read back
    /// into it.
    /// </summary>
    private HiddenInputMode _passwordMode;

    public HiddenInputMode PasswordMode
    {
        get
        {
            return _passwordMode;
        }
        // Stores the mode and rewrites the native settings on every assignment, even when the
        // value is unchanged. The map holds only the Mode entry, so the whole hidden-input
        // settings value sent to native code carries just that one key.
        set
        {
            _passwordMode = value;
            // The using block disposes the map only after its converted value has been set and the
            // manual update has been requested.
            using (PropertyMapHandle propertyMapHandle = Interop.PropertyMap.NewPropertyMap())
            {
                propertyMapHandle.Add(DaliPropertyKey.HiddenInputProperty.Mode, (int)value);
                DaliProperty.Set(Owner, DaliPropertyKey.TextField.HiddenInputSettings, propertyMapHandle.ToValue());
                RequestUpdateManually();
            }
        }
    }

    public bool ShowPlaceholderOnFocus
    {
        get
        {
            return _showPlaceholderOnFocus;
        }
        // Takes effect at once using the current Placeholder. True with Placeholder "Name" writes
        // "Name" as the focused placeholder, and false writes an empty string. There is no change
        // check, so every assignment writes.
        set
        {
            _showPlaceholderOnFocus = value;
            SetPlaceholderFocused(_showPlaceholderOnFocus ? Placeholder : string.Empty);
        }
    }

    /// <summary>
    /// Not an override of the base. Being protected and non-virtual, derived classes can call it
    /// but cannot replace the key that SetPlaceholderFocused uses.
    /// </summary>
    protected int GetPlaceholderFocusedPropertyIndex()
    {
        return DaliPropertyKey.TextField.PlaceholderTextFocused;
    }

    protected override IntPtr CreateNativeHandle()
    {
        return Interop.TextField.New(true);
    }

    /// <summary>
    /// Each Get...PropertyIndex override below returns one key from the TextField group. A key from
    /// the editor group here would point the shared feature at the wrong native property.
    /// </summary>
    protected override int GetTextPropertyIndex()
    {
        return DaliPropertyKey.TextField.TEXT;
    }

    protected override int GetFontFamilyPropertyIndex()
    {
        return DaliPropertyKey.TextField.FontFamily;
    }

    protected override int GetTextColorPropertyIndex()
    {
        return DaliPropertyKey.TextField.TextColor;
    }

    protected override int GetPixelSizePropertyIndex()
    {
        return DaliPropertyKey.TextField.PixelSize;
    }

    protected override int GetMarkupEnabledPropertyIndex()
    {
        return DaliPropertyKey.TextField.EnableMarkup;
    }

    protected override int GetFontStylePropertyIndex()
    {
        return DaliPropertyKey.TextField.FontStyle;
    }

    protected override int GetUnderlinePropertyIndex()
    {
        return DaliPropertyKey.TextField.UNDERLINE;
    }

    protected override int GetOutlinePropertyIndex()
    {
        return DaliPropertyKey.TextField.OUTLINE;
    }

    protected override int GetStrikethroughPropertyIndex()
    {
        return DaliPropertyKey.TextField.Strikethrough;
    }

    protected override int GetTextDropShadowPropertyIndex()
    {
        return DaliPropertyKey.TextField.SHADOW;
    }

    protected override int GetFontSizeScalePropertyIndex()
    {
        return DaliPropertyKey.TextField.FontSizeScale;
    }

    protected override int GetHorizontalAlignmentPropertyIndex()
    {
        return DaliPropertyKey.TextField.HorizontalAlignment;
    }

    protected override int GetVerticalAlignmentPropertyIndex()
    {
        return DaliPropertyKey.TextField.VerticalAlignment;
    }

    protected override int GetEllipsisPropertyIndex()
    {
        return DaliPropertyKey.TextField.ELLIPSIS;
    }

    protected override int GetEllipsisPositionPropertyIndex()
    {
        return DaliPropertyKey.TextField.EllipsisPosition;
    }

    protected override int GetPlaceholderPropertyIndex()
    {
        return DaliPropertyKey.TextField.PlaceholderText;
    }

    protected override int GetIsEditablePropertyIndex()
    {
        return DaliPropertyKey.TextField.EnableEditing;
    }

    protected override int GetPlaceholderColorPropertyIndex()
    {
        return DaliPropertyKey.TextField.PlaceholderTextColor;
    }

    protected override int GetMaximumLengthPropertyIndex()
    {
        return DaliPropertyKey.TextField.MaxLength;
    }

    protected override int GetInputFilterPropertyIndex()
    {
        return DaliPropertyKey.TextField.InputFilter;
    }

    protected override int GetCursorPositionPropertyIndex()
    {
        return DaliPropertyKey.TextField.PrimaryCursorPosition;
    }

    protected override int GetCursorColorPropertyIndex()
    {
        return DaliPropertyKey.TextField.PrimaryCursorColor;
    }

    protected override int GetSecondaryCursorColorPropertyIndex()
    {
        return DaliPropertyKey.TextField.SecondaryCursorColor;
    }

    protected override int GetCursorBlinkEnabledPropertyIndex()
    {
        return DaliPropertyKey.TextField.EnableCursorBlink;
    }

    protected override int GetCursorBlinkIntervalPropertyIndex()
    {
        return DaliPropertyKey.TextField.CursorBlinkInterval;
    }

    protected override int GetCursorBlinkDurationPropertyIndex()
    {
        return DaliPropertyKey.TextField.CursorBlinkDuration;
    }

    protected override int GetCursorWidthPropertyIndex()
    {
        return DaliPropertyKey.TextField.CursorWidth;
    }

    protected override int GetSelectionEnabledPropertyIndex()
    {
        return DaliPropertyKey.TextField.EnableSelection;
    }

    protected override int GetSelectionColorPropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectionHighlightColor;
    }

    protected override int GetSelectedTextPropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectedText;
    }

    protected override int GetSelectedTextStartIndexPropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectedTextStart;
    }

    protected override int GetSelectedTextEndIndexPropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectedTextEnd;
    }

    protected override int GetEnableGrabHandlePropertyIndex()
    {
        return DaliPropertyKey.TextField.EnableGrabHandle;
    }

    protected override int GetEnableGrabHandlePopupPropertyIndex()
    {
        return DaliPropertyKey.TextField.EnableGrabHandlePopup;
    }

    protected override int GetSelectionHandleLeftImagePropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectionHandleImageLeft;
    }

    protected override int GetSelectionHandleRightImagePropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectionHandleImageRight;
    }

    protected override int GetSelectionHandlePressedLeftImagePropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectionHandlePressedImageLeft;
    }

    protected override int GetSelectionHandlePressedRightImagePropertyIndex()
    {
        return DaliPropertyKey.TextField.SelectionHandlePressedImageRight;
    }

    protected override int GetInputMethodSettingPropertyIndex()
    {
        return DaliPropertyKey.TextField.InputMethodSettings;
    }

    protected override int GetInputColorPropertyIndex()
    {
        return DaliPropertyKey.TextField.InputColor;
    }

    protected override int GetInputFontFamilyPropertyIndex()
    {
        return DaliPropertyKey.TextField.InputFontFamily;
    }

    protected override int GetInputFontStylePropertyIndex()
    {
        return DaliPropertyKey.TextField.InputFontStyle;
    }

    protected override int GetInputPointSizePropertyIndex()
    {
        return DaliPropertyKey.TextField.InputPointSize;
    }

    /// <summary>
    /// Each Connect/Disconnect pair looks up its native signal from Handle on every call and goes
    /// through the private TextField helpers, so each wiring change gets a native error check.
    /// </summary>
    protected override void ConnectAnchorClicked(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.AnchorClickedSignal(Handle), handler);
    }

    protected override void DisconnectAnchorClicked(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.AnchorClickedSignal(Handle), handler);
    }

    protected override void ConnectTextChanged(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.TextChangedSignal(Handle), handler);
    }

    protected override void DisconnectTextChanged(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.TextChangedSignal(Handle), handler);
    }

    protected override void ConnectCursorMoved(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.CursorPositionChangedSignal(Handle), handler);
    }

    protected override void DisconnectCursorMoved(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.CursorPositionChangedSignal(Handle), handler);
    }

    protected override void ConnectMaximumLengthReached(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.MaxLengthReachedSignal(Handle), handler);
    }

    protected override void DisconnectMaximumLengthReached(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.MaxLengthReachedSignal(Handle), handler);
    }

    protected override void ConnectSelectionChanged(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.SelectionChangedSignal(Handle), handler);
    }

    protected override void DisconnectSelectionChanged(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.SelectionChangedSignal(Handle), handler);
    }

    protected override void ConnectSelectionStarted(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.SelectionStartedSignal(Handle), handler);
    }

    protected override void DisconnectSelectionStarted(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.SelectionStartedSignal(Handle), handler);
    }

    protected override void ConnectSelectionCleared(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.SelectionClearedSignal(Handle), handler);
    }

    protected override void DisconnectSelectionCleared(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.SelectionClearedSignal(Handle), handler);
    }

    protected override void ConnectInputFiltered(IntPtr handler)
    {
        ConnectTextFieldSignal(Interop.TextField.InputFilteredSignal(Handle), handler);
    }

    protected override void DisconnectInputFiltered(IntPtr handler)
    {
        DisconnectTextFieldSignal(Interop.TextField.InputFilteredSignal(Handle), handler);
    }

    /// <summary>
    /// The error check runs before the index is returned, so an error from the native registration
    /// surfaces here rather than leaving the caller with the result.
    /// </summary>
    protected override int RegisterFontVariationProperty(string tag)
    {
        int result = Interop.TextField.RegisterFontVariationProperty(Handle, tag);
        NDalicPINVOKE.ThrowExceptionIfExists();
        return result;
    }

    /// <summary>
    /// Negative indices wrap around when cast to uint; for example, -1 is sent as 4294967295.
    /// </summary>
    protected override void DoSelectText(int startIndex, int endIndex)
    {
        Interop.TextField.SelectText(Handle, (uint)startIndex, (uint)endIndex);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    protected override void DoSelectWholeText()
    {
        Interop.TextField.SelectWholeText(Handle);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    protected override void DoClearSelection()
    {
        Interop.TextField.SelectNone(Handle);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// The native lookup is given the pointer that Owner converts to. The returned context is
    /// wrapped in a new managed InputMethodContext after the error check.
    /// </summary>
    protected override InputMethodContext DoCreateInputMethodContext()
    {
        InputMethodContext result = new InputMethodContext(Interop.TextField.GetInputMethodContext((IntPtr)Owner), true);
        NDalicPINVOKE.ThrowExceptionIfExists();
        return result;
    }

    /// <summary>
    /// Uses the new placeholder passed in rather than reading Placeholder again. While
    /// ShowPlaceholderOnFocus is false, every placeholder change still writes an empty focused
    /// placeholder, so the focused text stays blank.
    /// </summary>
    protected override void OnPlaceholderChanged(string placeholder)
    {
        SetPlaceholderFocused(_showPlaceholderOnFocus ? placeholder : string.Empty);
    }

    /// <summary>
    /// Shared by every Connect override, so each signal connection is followed by the same native
    /// error check.
    /// </summary>
    private void ConnectTextFieldSignal(IntPtr signal, IntPtr handler)
    {
        Interop.TextField.TextFieldSignalConnect(signal, handler);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// The counterpart of ConnectTextFieldSignal, used by every Disconnect override, so
    /// disconnections are checked in the same way.
    /// </summary>
    private void DisconnectTextFieldSignal(IntPtr signal, IntPtr handler)
    {
        Interop.TextField.TextFieldSignalDisconnect(signal, handler);
        NDalicPINVOKE.ThrowExceptionIfExists();
    }

    /// <summary>
    /// The single place where the focused placeholder is written. Its key comes from
    /// GetPlaceholderFocusedPropertyIndex, and both the ShowPlaceholderOnFocus setter and
    /// OnPlaceholderChanged reach native code through here.
    /// </summary>
    private void SetPlaceholderFocused(string placeholder)
    {
        DaliProperty.Set(Owner, GetPlaceholderFocusedPropertyIndex(), placeholder);
    }
}
