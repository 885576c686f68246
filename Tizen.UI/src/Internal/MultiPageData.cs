using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    /// <summary>
    /// The necessary parameters of cutting text to pages
    /// </summary>
    public struct MultiPageData
    {
        /// <summary>
        /// The necessary parameters of cutting but not including Markup etc
        /// </summary>
        /// <param name="text">The source string</param>
        /// <param name="fontSize">Font size at pixel</param>
        /// <param name="width">The width of container, unit is pixel</param>
        /// <param name="height">The height of container, unit is pixel</param>
        public MultiPageData(string text, float fontSize, float width, float height)
        {
            Text = text;
            FontSize = fontSize;
            Width = width;
            Height = height;
        }

        public readonly string Text { get; }
        public readonly float FontSize { get; }
        public readonly float Width { get; }
        public readonly float Height { get; }

        /// <summary>
        /// Set is in text Markup enabled<br />
        /// If not use this property, it's property value will be TextField.DefaultMarkupEnabled in Native code<br />
        /// For example, bold will be &lt;b&gt;bold&lt;/b&gt;
        /// </summary>
        public bool? IsMarkupEnabled { get; set; } = null;

        /// <summary>
        /// Set minimal line height<br />
        /// If not use this property, it's property value will be TextField.DefaultLineHeight in Native code
        /// </summary>
        public float? LineHeight { get; set; } = null;

        /// <summary>
        /// If not use this property, it's property value will be HorizontalAlignment.Begin in Native code
        /// </summary>
        public TextAlignment? HorizontalAlignment { get; set; } = null;

        /// <summary>
        /// If not use this property, it's property value will be VerticalAlignment.Top in Native code
        /// </summary>
        public TextAlignment? VerticalAlignment { get; set; } = null;

        /// <summary>
        /// Set font family<br />
        /// If not use this property, it's property value will be null in Native code
        /// </summary>
        public string FontFamily { get; set; } = null;

        /// <summary>
        /// Set padding around text area.<br />
        /// If not use this property, it's property value will be null in Native code.
        /// </summary>
        public Thickness? Padding { get; set; } = null;

        /// <summary>
        /// Builds native renderer parameters; the caller owns and disposes the returned handle.
        /// </summary>
        internal TextRendererParametersHandle ToHandle()
        {
            var handle = Interop.RendererParameters.NewRendererParameters();
            Interop.RendererParameters.TextSet(handle, Text);

            // Font size is given in pixels and converted to points here.
            Interop.RendererParameters.FontSizeSet(handle, DisplayMetrics.ToPoint(FontSize));

            // Width and height are cast to uint, dropping any fraction; 320.7 becomes 320.
            Interop.RendererParameters.TextWidthSet(handle, (uint)Width);

            Interop.RendererParameters.TextHeightSet(handle, (uint)Height);

            // Ellipsis is enabled for every paging request.
            Interop.RendererParameters.EllipsisEnabledSet(handle, true);

            // Currently, only layout is multiLine can get text of every page
            Interop.RendererParameters.LayoutSet(handle, "multiLine");

            // The colour handle is disposed at the end of this method, after it has been passed to
            // native code.
            using var textColor = Color.Black.ToNative();
            Interop.RendererParameters.TextColorSet(handle, (Vector4Handle)textColor);

            // Markup is set only when given, leaving the native default otherwise.
            if (IsMarkupEnabled is bool markup)
            {
                Interop.RendererParameters.MarkupEnabledSet(handle, markup);
            }

            if (LineHeight is float lineHeight)
            {
                // Line height is in pixels and converted to points, like font size.
                Interop.RendererParameters.MinLineSizeSet(handle, DisplayMetrics.ToPoint(lineHeight));
            }

            if (HorizontalAlignment is TextAlignment horizontalAlign)
            {
                string a_horizontal;
                // Maps alignment to the native names; any other value falls back to "begin".
                switch (horizontalAlign)
                {
                    case TextAlignment.Start:
                        a_horizontal = "begin";
                        break;
                    case TextAlignment.Center:
                        a_horizontal = "center";
                        break;
                    case TextAlignment.End:
                        a_horizontal = "end";
                        break;
                    default:
                        a_horizontal = "begin";
                        break;
                }
                Interop.RendererParameters.HorizontalAlignmentSet(handle, a_horizontal);
            }

            if (VerticalAlignment is TextAlignment verticalAlign)
            {
                string a_vertical;
                // Vertical Start and End become "top" and "bottom"; any other value falls back to
                // "top".
                switch (verticalAlign)
                {
                    case TextAlignment.Start:
                        a_vertical = "top";
                        break;
                    case TextAlignment.Center:
                        a_vertical = "center";
                        break;
                    case TextAlignment.End:
                        a_vertical = "bottom";
                        break;
                    default:
                        a_vertical = "top";
                        break;
                }
                Interop.RendererParameters.VerticalAlignmentSet(handle, a_vertical);
            }

            if (Padding is Thickness padding)
            {
                // Padding sides are cast to ushort, dropping any fraction; 4.6 becomes 4.
                using var paddingExtents = Interop.Extents.NewExtents((ushort)padding.Left, (ushort)padding.Right, (ushort)padding.Top, (ushort)padding.Bottom);
                Interop.RendererParameters.PaddingSet(handle, paddingExtents);
            }

            // A null font family is not sent, leaving the native default.
            if (FontFamily != null)
            {
                Interop.RendererParameters.FontFamilySet(handle, FontFamily);
            }

            return handle;
        }
    }
}
