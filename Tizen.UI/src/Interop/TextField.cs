/*
 * Same shape as the editor bindings but for the single-line text field control. Signal getters
 * return raw pointers, and all of them share the one TextFieldSignalConnect and Disconnect pair.
 * Selection and input-context calls take the control pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class TextField
    {
        /// <summary>
        /// The useStyle flag is passed when the control is created.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_New")]
        internal static extern nint New(bool useStyle);

        /// <summary>
        /// Each getter from here to InputFilteredSignal returns the pointer for a single signal of
        /// the field.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_TextChangedSignal")]
        internal static extern nint TextChangedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_AnchorClickedSignal")]
        internal static extern nint AnchorClickedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_MaxLengthReachedSignal")]
        internal static extern nint MaxLengthReachedSignal(nint control);

        /// <summary>
        /// The cursor and selection signals are fetched separately, one pointer each.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_CursorPositionChangedSignal")]
        internal static extern nint CursorPositionChangedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_SelectionChangedSignal")]
        internal static extern nint SelectionChangedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_SelectionStartedSignal")]
        internal static extern nint SelectionStartedSignal(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_SelectionClearedSignal")]
        internal static extern nint SelectionClearedSignal(nint control);

        /// <summary>
        /// Last signal getter. Its pointer also goes through TextFieldSignalConnect.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_InputFilteredSignal")]
        internal static extern nint InputFilteredSignal(nint control);

        /// <summary>
        /// The signal pointer passed in decides which field signal receives the callback.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_TextFieldSignalConnect")]
        internal static extern void TextFieldSignalConnect(nint signal, nint callback);

        /// <summary>
        /// Needs the same signal and callback pointers that were connected.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_TextFieldSignalDisconnect")]
        internal static extern void TextFieldSignalDisconnect(nint signal, nint callback);

        /// <summary>
        /// Positions are unsigned ints. SelectWholeText and SelectNone need no positions.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_SelectText")]
        internal static extern void SelectText(nint control, uint start, uint end);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_SelectWholeText")]
        internal static extern void SelectWholeText(nint control);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_SelectNone")]
        internal static extern void SelectNone(nint control);

        /// <summary>
        /// Returns a raw pointer to the field's input method context.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_GetInputMethodContext")]
        internal static extern nint GetInputMethodContext(nint control);

        /// <summary>
        /// Takes a string tag and returns an int that the caller interprets.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextField_RegisterFontVariationProperty")]
        internal static extern int RegisterFontVariationProperty(nint control, string tag);
    }
}
