/*
 * Creates a native multi-line text editor control and exposes its signals, selection and input
 * context. Each signal getter returns a raw signal pointer. All of those pointers share the single
 * TextEditorSignalConnect and Disconnect pair, which takes the signal and a native callback
 * pointer. Selection calls act on the control pointer directly.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class TextEditor
    {
        /// <summary>
        /// UseStyle is passed through as a bool when the control is created.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_New")]
        internal static extern nint New(bool useStyle);

        /// <summary>
        /// Every signal getter from here to InputFilteredSignal takes the control pointer and
        /// returns the pointer for a single signal.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_TextChangedSignal")]
        internal static extern nint TextChangedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_AnchorClickedSignal")]
        internal static extern nint AnchorClickedSignal(nint control);

        /// <summary>
        /// Like the other getters, this returns only a pointer. Callbacks are attached through
        /// TextEditorSignalConnect.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_MaxLengthReachedSignal")]
        internal static extern nint MaxLengthReachedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_CursorPositionChangedSignal")]
        internal static extern nint CursorPositionChangedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_SelectionChangedSignal")]
        internal static extern nint SelectionChangedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_SelectionStartedSignal")]
        internal static extern nint SelectionStartedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_SelectionClearedSignal")]
        internal static extern nint SelectionClearedSignal(nint control);

        /// <summary>
        /// Last of the signal getters. Its pointer also goes to the shared connect call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_InputFilteredSignal")]
        internal static extern nint InputFilteredSignal(nint control);

        /// <summary>
        /// One connect call serves all of the editor's signal getters, so the pointer passed in
        /// decides which signal the callback is attached to.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_TextEditorSignalConnect")]
        internal static extern void TextEditorSignalConnect(nint signal, nint callback);

        /// <summary>
        /// The signal and callback pointers must match the earlier connect for the disconnect to
        /// line up.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_TextEditorSignalDisconnect")]
        internal static extern void TextEditorSignalDisconnect(nint signal, nint callback);

        /// <summary>
        /// Start and end are unsigned ints, so negative positions cannot be expressed at this
        /// boundary.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_SelectText")]
        internal static extern void SelectText(nint control, uint start, uint end);

        /// <summary>
        /// Selects the whole text, and SelectNone clears the selection, with no positions needed
        /// for either.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_SelectWholeText")]
        internal static extern void SelectWholeText(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_SelectNone")]
        internal static extern void SelectNone(nint control);

        /// <summary>
        /// Returns the input method context as a raw pointer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_GetInputMethodContext")]
        internal static extern nint GetInputMethodContext(nint control);

        /// <summary>
        /// Registers by a string tag and returns an int, which the caller interprets.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextEditor_RegisterFontVariationProperty")]
        internal static extern int RegisterFontVariationProperty(nint control, string tag);
    }
}
