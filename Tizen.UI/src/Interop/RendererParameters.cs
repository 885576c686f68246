/*
 * Builds a native text renderer parameter object and fills it through one setter per field before
 * deleting it. NewRendererParameters returns a TextRendererParametersHandle, and every setter
 * takes that same handle as its first argument, so the calls share one native object. Once filled,
 * the handle can be passed to TextUtils.GetLastCharacterIndex. Strings use default DllImport
 * string marshalling because no CharSet is specified, while color and padding are passed as
 * handles to other native objects.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class RendererParameters
    {
        /// <summary>
        /// Returns a typed handle rather than a raw nint, so the setters below can take it
        /// directly.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_NewRendererParameters")]
        internal static extern TextRendererParametersHandle NewRendererParameters();

        /// <summary>
        /// The text and the three setters after it take plain strings. Layout and alignment are
        /// chosen by string value, not by enum.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_TextSet")]
        internal static extern void TextSet(TextRendererParametersHandle parameters, string text);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_LayoutSet")]
        internal static extern void LayoutSet(TextRendererParametersHandle parameters, string layout);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_HorizontalAlignmentSet")]
        internal static extern void HorizontalAlignmentSet(TextRendererParametersHandle parameters, string alignment);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_VerticalAlignmentSet")]
        internal static extern void VerticalAlignmentSet(TextRendererParametersHandle parameters, string alignment);

        /// <summary>
        /// The font family is given by name as a string, while the size is set separately as a
        /// float.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_FontFamilySet")]
        internal static extern void FontFamilySet(TextRendererParametersHandle parameters, string fontFamily);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_FontSizeSet")]
        internal static extern void FontSizeSet(TextRendererParametersHandle parameters, float fontSize);

        /// <summary>
        /// Takes a float, like the font size, and is set independently of it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_MinLineSizeSet")]
        internal static extern void MinLineSizeSet(TextRendererParametersHandle parameters, float minLineSize);

        /// <summary>
        /// Width and height are uints, so negative sizes cannot be expressed at this boundary.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_TextWidthSet")]
        internal static extern void TextWidthSet(TextRendererParametersHandle parameters, uint width);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_TextHeightSet")]
        internal static extern void TextHeightSet(TextRendererParametersHandle parameters, uint height);

        /// <summary>
        /// With no MarshalAs attribute, this bool crosses with default bool marshalling. The same
        /// holds for MarkupEnabledSet.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_EllipsisEnabledSet")]
        internal static extern void EllipsisEnabledSet(TextRendererParametersHandle parameters, bool enabled);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_MarkupEnabledSet")]
        internal static extern void MarkupEnabledSet(TextRendererParametersHandle parameters, bool enabled);

        /// <summary>
        /// Color is not passed as four floats. It comes from a separate native Vector4Handle that
        /// must already exist.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_TextColorSet")]
        internal static extern void TextColorSet(TextRendererParametersHandle parameters, Vector4Handle color);

        /// <summary>
        /// Padding likewise comes from an existing native ExtentsHandle.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_PaddingSet")]
        internal static extern void PaddingSet(TextRendererParametersHandle parameters, ExtentsHandle padding);

        /// <summary>
        /// Takes the raw pointer, not the handle type, so the caller supplies the native address
        /// being freed.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RendererParameters_DeleteRendererParameters")]
        internal static extern void DeleteRendererParameters(nint parameters);
    }
}
