using System;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Represents an text display component.
    /// It can be used to display multiline texts, bullets, styled texts, and animated circular texts.
    /// The following example shows how to create an Label.
    /// </summary>
    /// <remarks>
    /// <para>
    /// By default, Label will fill the parent.
    /// Eaxmple:
    /// <code>
    /// Label labelA = new Label("This is a label.");
    /// labelA.Size = new Size(200, 300);  //The width is 200, and the height is 300.
    /// labelA.FontFamily = "DejaVuSans.ttf";
    /// labelA.FontSizeScale = 2.0f;
    /// </code>
    /// </para>
    /// <para>
    /// Label supports the following events:
    /// <list type="bullet">
    ///     <item>AnchorClicked - The anchor is clicked.</item>
    ///     <item>FontSizeAdjusted - The Font size is adjusted.</item>
    /// </list>
    /// </para>
    /// </remarks>
    /// <example>
    /// The following example shows how to create an Label.
    /// <code>
    /// // Create a label.
    /// var label = new Label("Hello world!");
    /// </code>
    /// </example>
    public class Label : View, IText, ITextAlignment, IFontSizeScale, ITextPadding, ITextFormatting, IFlexibleText, IDecoratableText
    {
        /// <summary>
        /// Triggers when an anchor is clicked.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler<AnchorClickedEventArgs> AnchorClicked
        {
            add => _impl.AnchorClicked += value;
            remove => _impl.AnchorClicked -= value;
        }

        /// <summary>
        /// Triggers when the font size is adjusted.
        /// </summary>
        /// <remarks>
        /// Note that the font size is adjusted when the <see cref="AutoFontSize.Enabled"/> is true.
        /// </remarks>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler FontSizeAdjusted
        {
            add => _impl.FontSizeAdjusted += value;
            remove => _impl.FontSizeAdjusted -= value;
        }

        /// <summary>
        /// Gets or sets the text. <see cref="IText.Text"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public string Text
        {
            get => _impl.Text;
            set => _impl.Text = value;
        }

        /// <summary>
        /// Gets or sets the font family to search first. <see cref="IText.FontFamily"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public string FontFamily
        {
            get => _impl.FontFamily;
            set => _impl.FontFamily = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the system font family is changed or not. <see cref="IText.SystemFontFamilyEnabled"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool SystemFontFamilyEnabled
        {
            get => _impl.SystemFontFamilyEnabled;
            set => _impl.SystemFontFamilyEnabled = value;
        }

        /// <summary>
        /// Gets or sets the text color. <see cref="IText.TextColor"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Color TextColor
        {
            get => _impl.TextColor;
            set
            {
                _impl.TextColor = value;
                TokenManager.ColorTable.Bind(this, nameof(TextColor), static (o, v) => (o as Label).TextColor = v, value);
            }
        }

        /// <summary>
        /// Gets or sets the font size. <see cref="IText.FontSize"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float FontSize
        {
            get => _impl.FontSize;
            set => _impl.FontSize = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the markup is enabled or not.<br/>
        /// <see cref="IText.IsMarkupEnabled"/>.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool IsMarkupEnabled
        {
            get => _impl.IsMarkupEnabled;
            set => _impl.IsMarkupEnabled = value;
        }

        /// <summary>
        /// Gets or sets the text overflow options.<br/>
        /// Whether to cut text or place an ellipsis at the end of text when text does not fit into View or not. <see cref="IText.TextOverflow"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public TextOverflow TextOverflow
        {
            get => _impl.TextOverflow;
            set => _impl.TextOverflow = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text is multiline or not.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool IsMultiline
        {
            get => _impl.IsMultiline;
            set => _impl.IsMultiline = value;
        }

        /// <summary>
        /// Gets or sets the line break mode.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public LineBreakMode LineBreakMode
        {
            get => _impl.LineBreakMode;
            set => _impl.LineBreakMode = value;
        }

        /// <summary>
        /// Gets or sets the width for font glyph rendering. <see cref="IText.FontWidth"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public FontWidth FontWidth
        {
            get => _impl.FontWidth;
            set => _impl.FontWidth = value;
        }

        /// <summary>
        /// Gets or sets the weight for font glyph rendering. <see cref="IText.FontWeight"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public FontWeight FontWeight
        {
            get => _impl.FontWeight;
            set => _impl.FontWeight = value;
        }

        /// <summary>
        /// Gets or sets the slant for font glyph rendering. <see cref="IText.FontSlant"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public FontSlant FontSlant
        {
            get => _impl.FontSlant;
            set => _impl.FontSlant = value;
        }

        /// <summary>
        /// Gets or sets the underline style applied to all texts.<br/>
        /// If some text has its own underline style, the own style is applied to that text.<br/>
        /// <see cref="IText.Underline"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Underline? Underline
        {
            get => _impl.Underline;
            set => _impl.Underline = value;
        }

        /// <summary>
        /// Gets or sets the text shadow style.<br/>
        /// This is common style for all texts. The style of some text can't be differentiated.<br/>
        /// <see cref="IText.TextShadow"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public TextShadow? TextShadow
        {
            get => _impl.TextShadow;
            set => _impl.TextShadow = value;
        }

        /// <summary>
        /// Gets or sets the outline style.<br/>
        /// This is common style for all texts. The style of some text can't be differentiated.<br/>
        /// <see cref="IText.Outline"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Outline? Outline
        {
            get => _impl.Outline;
            set => _impl.Outline = value;
        }

        /// <summary>
        /// Gets or sets the strikethrough style.<br/>
        /// This is common style for all texts. The style of some text can't be differentiated.<br/>
        /// <see cref="IText.Strikethrough"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Strikethrough? Strikethrough
        {
            get => _impl.Strikethrough;
            set => _impl.Strikethrough = value;
        }

        /// <summary>
        /// Gets or sets the font size scale.<br/>
        /// The font size is calculated by multiplying this <see cref="FontSize"/> and <see cref="FontSizeScale"/>.<br/>
        /// <see cref="IFontSizeScale.FontSizeScale"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float FontSizeScale
        {
            get => _impl.FontSizeScale;
            set => _impl.FontSizeScale = value;
        }

        /// <summary>
        /// Get the font size scale adjusted.<br/>
        /// The adjusted value is same <see cref="FontSizeScale"/> or smaller than that within
        /// <see cref="MinimumFontSizeScale"/> and <see cref="MaximumFontSizeScale"/>.<br/>
        /// <see cref="IFontSizeScale.AdjustedFontSizeScale"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float AdjustedFontSizeScale => _impl.AdjustedFontSizeScale;

        /// <summary>
        /// Gets or sets the minimum font size scale to be changed.<br/>
        /// This value doesn't have effect if <see cref="SystemFontSizeScaleEnabled"/> is false.<br/>
        /// <see cref="IFontSizeScale.MinimumFontSizeScale"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float MinimumFontSizeScale
        {
            get => _impl.MinimumFontSizeScale;
            set => _impl.MinimumFontSizeScale = value;
        }

        /// <summary>
        /// Gets or sets the maximum font size scale to be changed.<br/>
        /// This value doesn't have effect if <see cref="SystemFontSizeScaleEnabled"/> is false.<br/>
        /// <see cref="IFontSizeScale.MaximumFontSizeScale"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float MaximumFontSizeScale
        {
            get => _impl.MaximumFontSizeScale;
            set => _impl.MaximumFontSizeScale = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the system font size scale is changed or not.
        /// <see cref="IFontSizeScale.SystemFontSizeScaleEnabled"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool SystemFontSizeScaleEnabled
        {
            get => _impl.SystemFontSizeScaleEnabled;
            set => _impl.SystemFontSizeScaleEnabled = value;
        }

        /// <summary>
        /// Gets or sets the horizontal alignment. <see cref="ITextAlignment.HorizontalAlignment"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public TextAlignment HorizontalAlignment
        {
            get => _impl.HorizontalAlignment;
            set => _impl.HorizontalAlignment = value;
        }

        /// <summary>
        /// Gets or sets the vertical alignment. <see cref="ITextAlignment.VerticalAlignment"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public TextAlignment VerticalAlignment
        {
            get => _impl.VerticalAlignment;
            set => _impl.VerticalAlignment = value;
        }

        /// <summary>
        /// Gets or sets the automatic font size.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public AutoFontSize AutoFontSize
        {
            get => _impl.AutoFontSize;
            set => _impl.AutoFontSize = value;
        }

        /// <summary>
        /// Get the font size for the real shown text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float AdjustedFontSize => _impl.AdjustedFontSize;

        /// <summary>
        /// Gets or sets a value indicating whether the text is cutout or not.
        /// If true, the text will be cut out with a transparent background when drawn over a plain background.
        /// Outline should be enabled to see the result. <br/>
        /// It will draw the text using cutout (erasing) method when follow conditions are true.
        /// <list type="bullet">
        ///  <item>"IsTextCutout" property is on</item>
        ///  <item>"Outline" property is valid</item>
        /// </list>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool IsTextCutout
        {
            get => _impl.IsTextCutout;
            set => _impl.IsTextCutout = value;
        }

        /// <summary>
        /// Gets or sets the color of the anchors.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Color AnchorColor
        {
            get => _impl.AnchorColor;
            set
            {
                _impl.AnchorColor = value;
                this.Bind(AnchorColorSetter, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the clicked anchors.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Color AnchorClickedColor
        {
            get => _impl.AnchorClickedColor;
            set
            {
                _impl.AnchorClickedColor = value;
                this.Bind(AnchorClickedColorSetter, value);
            }
        }

        /// <summary>
        /// Gets and sets the height of a single line.<br/>
        /// The default value is 0.0 (may differ according to font metric).<br/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float LineHeight
        {
            get => _impl.LineHeight;
            set => _impl.LineHeight = value;
        }

        /// <summary>
        /// Gets and sets a value indicating whether the line height is predetermined or should follow the tallest item in the line.<br/>
        /// If false, the line height is the greatest between the label line height and the tallest item.<br/>
        /// If true, the line height is always the one defined by the label, ignoring the items' size.<br/>
        /// The default value is false.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool IsAbsoluteLineHeight
        {
            get => _impl.IsAbsoluteLineHeight;
            set => _impl.IsAbsoluteLineHeight = value;
        }

        /// <summary>
        /// Sets the marquee speed. The default is 50.
        /// </summary>
        /// <param name="value">The marquee speed.</param>
        /// <since_tizen> 10 </since_tizen>
        public void SetMarqueeSpeed(int value)
        {
            _impl.SetMarqueeSpeed(value);
        }

        /// <summary>
        /// Sets the marquee loop count. The default value is attained by abs(ellipsis_size/speed) + 1 value.
        /// </summary>
        /// <param name="value">The marquee loop count.</param>
        /// <since_tizen> 10 </since_tizen>
        public void SetMarqueeLoopCount(int value)
        {
            _impl.SetMarqueeLoopCount(value);
        }

        /// <summary>
        /// Sets the marquee loop delay in seconds. The default is 0.
        /// </summary>
        /// <param name="value">The marquee loop delay.</param>
        /// <since_tizen> 10 </since_tizen>
        public void SetMarqueeLoopDelay(float value)
        {
            _impl.SetMarqueeLoopDelay(value);
        }

        /// <summary>
        /// Sets the marquee space between text. The default value is attained by half of the View's width.
        /// </summary>
        /// <param name="value">The marquee space.</param>
        /// <since_tizen> 10 </since_tizen>
        public void SetMarqueeGap(float value)
        {
            _impl.SetMarqueeGap(value);
        }

        /// <summary>
        /// Gets the number of lines based on the given width.
        /// </summary>
        /// <param name="width">The width for calculation.</param>
        /// <returns>The number of lines.</returns>
        /// <since_tizen> 10 </since_tizen>
        public int GetLineCount(float width)
        {
            return _impl.GetLineCount(width);
        }

        /// <summary>
        /// Gets the number of lines based on the current width of Label.
        /// </summary>
        /// <returns>The number of lines.</returns>
        /// <since_tizen> 10 </since_tizen>
        public int GetLineCount()
        {
            // Uses the current Width, so the result depends on the layout having run.
            return GetLineCount(Width);
        }

        /// <summary>
        /// Sets the font variation.<br/>
        /// The variable font aspects are limited to Weight, Width and Slant.<br/>
        /// Weight: 1 to 1000, Width: 50 to 200, Slant: -90 to 90.<br/>
        /// <see cref="IText.SetFontVariation(string, float)"/>
        /// </summary>
        /// <param name="tag">Case-sensitive font variation axis tag name.<br/>
        /// Normally, supported tags are 'wght', 'wdth', 'slnt', 'ital', 'opsz'.</param>
        /// <param name="value">Floating point value corresponding to the value to set for that axis.</param>
        /// <since_tizen> 10 </since_tizen>
        public void SetFontVariation(string tag, float value)
        {
            _impl.SetFontVariation(tag, value);
        }

        /// <summary>
        /// Sets the padding within the Label region.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public void SetTextPadding(Thickness thickness)
        {
            _impl.SetTextPadding(thickness);
        }

        private readonly LabelImpl _impl = null;

        private static readonly PropertySetter<Label, Color> AnchorColorSetter = new PropertySetter<Label, Color>(nameof(AnchorColor), (o, v) => o.AnchorColor = v);
        private static readonly PropertySetter<Label, Color> AnchorClickedColorSetter = new PropertySetter<Label, Color>(nameof(AnchorClickedColor), (o, v) => o.AnchorClickedColor = v);

        /// <summary>
        /// _measured gates invalidations, and _measureCache holds the last size that fit. Both are
        /// reset when the measure is invalidated.
        /// </summary>
        private bool _measured;
        private Size _measureCache;

        /// <summary>
        /// This API creates an Label object with the specified size.
        /// The size of this paragraph is automatically changed to fit to given text.
        /// </summary>
        /// <example>
        /// The following example shows how to create and use a Label object.
        /// <code>
        /// // Create an Label.
        /// var label = new Label();
        ///
        /// //Set text
        /// label.Text = "Hello World";
        /// </code>
        /// </example>
        /// <since_tizen> 10 </since_tizen>
        public Label() : this(string.Empty, LabelVariables.Default)
        {
        }

        /// <summary>
        /// This API creates an Label object with the specified text and size.
        /// The size of this is automatically changed to fit to given text.
        /// </summary>
        /// <example>
        /// The following example shows how to create and use a Label object.
        /// <code>
        /// //Label with "Hello World" text.
        /// var label = new Label("Hello World");
        /// </code>
        /// </example>
        /// <since_tizen> 10 </since_tizen>
        public Label(string text) : this(text, LabelVariables.Default)
        {
        }

        /// <summary>
        /// This API creates a Label object with the predefined variable.
        /// This is a convenient way to set label preset.
        /// The variable set includes text size, anchor color and text color.
        /// The size of this is automatically changed to fit to given text.
        /// </summary>
        /// <example>
        /// The following example shows how to create and use a Label object.
        /// <code>
        /// //Label with default variables.
        /// var label = new Label(LabelVariables.Default);
        /// </code>
        /// </example>
        /// <since_tizen> 10 </since_tizen>
        public Label(LabelVariables variables) : this(string.Empty, variables)
        {
        }

        /// <summary>
        /// This API creates a Label object with the specified text and predefined variable.
        /// This is convenient function to set label preset.
        /// The variable set includes text size, anchor color and text color.
        /// The size of this is automatically changed to fit to given text.
        /// </summary>
        /// <example>
        /// The following example shows how to create and use a Label object.
        /// <code>
        /// //Label with "Hello World" text and default variables.
        /// var label = new Label("Hello World", LabelVariables.Default);
        /// </code>
        /// </example>
        /// <since_tizen> 10 </since_tizen>
        public Label(string text, LabelVariables variables) : this(text, variables, new LabelImpl())
        {
        }

        /// <summary>
        /// This API creates an Label object with the specified text, predefined variables, and given impl.
        /// The size of this is automatically changed to fit to given text.
        /// </summary>
        /// <param name="text">The text content.</param>
        /// <param name="variables">The predefined variable to define Text sizes, spacing, and color.</param>
        /// <param name="impl">The implement class.</param>
        /// <since_tizen> 10 </since_tizen>
        protected Label(string text, LabelVariables variables, LabelImpl impl) : base(impl.Handle, true)
        {
            _impl = impl;
            // The change callback only invalidates the measure when it is needed, so property
            // changes before the first Measure cause no invalidation.
            _impl.Initialize(this, () =>
            {
                SendMeasureInvalidatedIfNeed();
            });

            // The anchor colors come from UIVariables.Current. The font and text color come from
            // the variables passed in.
            AnchorColor = UIVariables.Current.TextAnchorColor;
            AnchorClickedColor = UIVariables.Current.TextAnchorClickedColor;

            FontFamily = variables.FontFamily;
            FontSize = variables.FontSize;
            TextColor = variables.TextColor;

            // Null or empty text is not assigned, so the constructor leaves the implementation's
            // default text.
            if (!string.IsNullOrEmpty(text))
            {
                Text = text;
            }
        }

        /// <inheritdoc/>
        public override Size Measure(float availableWidth, float availableHeight)
        {
            // The cache is used only when it is set and fits the space offered. For example, with
            // a cached 120x30, a request of 200x40 reuses it, but 100x40 measures again because
            // 120 exceeds 100.
            if (_measureCache != default && _measureCache.Width <= availableWidth && _measureCache.Height <= availableHeight)
            {
                return _measureCache;
            }

            bool autoFontSizeMode = false;
            AutoFontSize autoFontSize = default;
            float orgFontSize = 0.0f;
            // Auto font size is turned off and FontSize is raised to MaximumSize, so the size is
            // measured at the largest font the label may use. Both values are saved first and
            // restored below.
            if (AutoFontSize.Enabled)
            {
                autoFontSize = AutoFontSize;
                orgFontSize = FontSize;
                // AutoFontSize is cleared before FontSize changes, so the temporary font size is
                // not adjusted again.
                AutoFontSize = default;
                FontSize = autoFontSize.MaximumSize;
                autoFontSizeMode = true;
            }

            bool FitToBounds = true;

            var naturalSize = NaturalSize;
            // When the natural width is zero but text exists, the width is estimated as scale
            // times size times length. For example, scale 1.0, size 20 and 5 characters give 100.
            if (naturalSize.Width == 0f)
            {
                if ((Text?.Length ?? 0) > 0)
                {
                    naturalSize.Width = FontSizeScale * FontSize * Text!.Length;
                }
            }
            // An explicitly set DesiredWidth wins. Otherwise the width is the natural width,
            // capped by the available width.
            float fontWidth = DesiredWidth.IsExplicitSet() ? DesiredWidth : MathF.Min(availableWidth, naturalSize.Width);
            var textSize = new Size(fontWidth, _impl.GetHeightForWidth(fontWidth));
            // A zero height from the implementation falls back to one line of 1.2 times the scaled
            // font size. For example, scale 1.0 and size 20 give round(24.0) = 24.
            if (textSize.Height == 0)
            {
                textSize.Height = MathF.Round(FontSizeScale * FontSize * 1.2f);
            }

            // An explicitly set DesiredHeight wins, even if it is smaller than the text height.
            float minimumHeight = DesiredHeight.IsExplicitSet() ? DesiredHeight : Math.Min(textSize.Height, availableHeight);

            // If the width or height had to shrink below what the text needs, the result is not
            // cached, so a later, larger offer measures again.
            if (fontWidth < naturalSize.Width || minimumHeight < textSize.Height)
            {
                FitToBounds = false;
            }

            textSize.Height = minimumHeight;

            // The auto font settings are restored in reverse order: FontSize first, then
            // AutoFontSize, so the saved auto settings are reapplied last.
            if (autoFontSizeMode)
            {
                FontSize = orgFontSize;
                AutoFontSize = autoFontSize;
            }

            // _measured is set even when nothing is cached, so later changes still raise an
            // invalidation.
            _measured = true;
            // default means "no cache" to the check at the top of this method.
            _measureCache = FitToBounds ? textSize : default;
            return textSize;
        }

        /// <summary>
        /// Send measure invalidated if need.
        /// </summary>
        protected void SendMeasureInvalidatedIfNeed()
        {
            // No invalidation is sent before the first measure. None is sent either when both
            // desired dimensions are set explicitly, since the size cannot change then.
            if (_measured)
            {
                if (!DesiredWidth.IsExplicitSet() || !DesiredHeight.IsExplicitSet())
                {
                    SendMeasureInvalidated();
                }
            }
        }

        /// <summary>
        /// Invoke measure invalidated event and Label initializes cache.
        /// </summary>
        protected override void OnMeasureInvalidatedOverride()
        {
            // The base runs first. The cache is then reset, so the next Measure computes again.
            base.OnMeasureInvalidatedOverride();

            _measured = false;
            _measureCache = default;
        }

        /// <summary>
        /// Dispose all resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The implementation is released only on an explicit dispose, and before the base
            // view.
            if (disposing)
            {
                _impl.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
