/*
 * Creates and frees a native text label. It queries the line count for a given width, registers
 * font variation tags, and exposes two signals that share one connect and disconnect pair.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class TextLabel
    {
        /// <summary>
        /// The style flag is passed through as a bool when the label is created.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_New")]
        internal static extern nint New(bool useTextLabelStyle);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_DeleteTextLabel")]
        internal static extern void DeleteTextLabel(nint label);

        /// <summary>
        /// Width is a float. The native side returns the line count for that width as an int.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_GetLineCount")]
        internal static extern int GetLineCount(nint label, float width);

        /// <summary>
        /// Registers by a string tag and returns an int.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_RegisterFontVariationProperty")]
        internal static extern int RegisterFontVariationProperty(nint label, string tag);

        /// <summary>
        /// Both signal getters return raw pointers, and these go to TextLabelSignalConnect.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_AnchorClickedSignal")]
        internal static extern nint AnchorClickedSignal(nint label);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_TextFitChangedSignal")]
        internal static extern nint TextFitChangedSignal(nint label);

        /// <summary>
        /// The signal pointer passed in chooses between the anchor-clicked and text-fit signals.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_TextLabelSignalConnect")]
        internal static extern void TextLabelSignalConnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TextLabel_TextLabelSignalDisconnect")]
        internal static extern void TextLabelSignalDisconnect(nint signal, nint callback);
    }
}
