using System;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Represents a text input field where user can enter and edit text.
    /// </summary>
    /// <remarks>
    /// <para>
    /// InputField supports keyboard input, editing control and advanced input features.
    /// </para>
    /// InputField supports the following events:
    /// <list type="bullet">
    ///     <item>AnchorClicked - The anchor is clicked.</item>
    ///     <item>TextChanged - The text is modified.</item>
    ///     <item>CursorMoved - The cursor position is changed.</item>
    ///     <item>MaximumLengthReached - The text length that can be inserted to this InputField is reached to maximum length.</item>
    ///     <item>SelectionChanged - The text selection is changed.</item>
    ///     <item>SelectionStarted - The text selection is started.</item>
    ///     <item>SelectionCleared - The selected text is cleared.</item>
    ///     <item>KeyPressed - The key is pressed.</item>
    /// </list>
    /// </remarks>
    /// <example>
    /// The following example shows how to create a InputField component.
    /// <code>
    /// InputField inputField = new InputField();
    /// inputField.PlaceholderText = "Input a text.";
    /// inputField.SetInputMethodCapitalMode(AutoCapital.OnDefault);
    /// 
    /// inputField.KeyPressed += (s, e) =>
    /// {
    ///     var key = e;
    ///     // Handle the keyboard event.
    /// };
    /// </code>
    /// </example>
    public class InputField : View, IText, ITextAlignment, ITextEditable, IFontSizeScale, ITextPadding, IDecoratableText
    {
        /// <summary>
        /// Triggered when an anchor is clicked.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler<AnchorClickedEventArgs> AnchorClicked
        {
            // The events are forwarded, so handlers are stored on _impl, not on this view.
            // Removing a handler must go through the same forwarding path.
            add => _impl.AnchorClicked += value;
            remove => _impl.AnchorClicked -= value;
        }

        /// <summary>
        /// Triggered when the text is changed.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler TextChanged
        {
            add => _impl.TextChanged += value;
            remove => _impl.TextChanged -= value;
        }

        /// <summary>
        /// Triggered when the cursor position is changed.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler CursorMoved
        {
            add => _impl.CursorMoved += value;
            remove => _impl.CursorMoved -= value;
        }

        /// <summary>
        /// Triggers when the text length that can be inserted to this InputField is reached to maximum length.
        /// This value can be changed by <see cref="MaximumLength"/>.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler MaximumLengthReached
        {
            add => _impl.MaximumLengthReached += value;
            remove => _impl.MaximumLengthReached -= value;
        }

        /// <summary>
        /// Triggered when the text selection is changed.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler SelectionChanged
        {
            add => _impl.SelectionChanged += value;
            remove => _impl.SelectionChanged -= value;
        }

        /// <summary>
        /// Triggered when the text selection is Started.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler SelectionStarted
        {
            add => _impl.SelectionStarted += value;
            remove => _impl.SelectionStarted -= value;
        }

        /// <summary>
        /// Triggered when the selected text is Cleared.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public event EventHandler SelectionCleared
        {
            add => _impl.SelectionCleared += value;
            remove => _impl.SelectionCleared -= value;
        }

        /// <summary>
        /// An event that is triggered when the key is pressed.<br/>
        /// The event argument is the name of the pressed key.
        /// </summary>
        public event EventHandler<string> KeyPressed;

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
                TokenManager.ColorTable.Bind(this, nameof(TextColor), static (o, v) => (o as InputField).TextColor = v, value);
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
        /// Gets or sets a value indicating whether the text editing is allowed or not. <see cref="ITextEditable.IsEditable"/>
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool IsEditable
        {
            get => _impl.IsEditable;
            set => _impl.IsEditable = value;
        }

        /// <summary>
        /// Gets or sets the placeholder text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public string PlaceholderText
        {
            get => _impl.Placeholder;
            set => _impl.Placeholder = value;
        }

        /// <summary>
        /// Gets or sets the placeholder text color.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Color PlaceholderTextColor
        {
            get => _impl.PlaceholderColor;
            set
            {
                _impl.PlaceholderColor = value;
                // The color is applied first and then bound in the color table. The bound static
                // setter calls this property again, so a rebind writes the new value and binds it
                // again.
                TokenManager.ColorTable.Bind(this, nameof(PlaceholderTextColor), static (o, v) => (o as InputField).PlaceholderTextColor = v, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the placeholder text is shown on the focus event or not.<br/>
        /// The default value is true.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool ShowPlaceholderTextOnFocus
        {
            get => _impl.ShowPlaceholderOnFocus;
            set => _impl.ShowPlaceholderOnFocus = value;
        }

        /// <summary>
        /// Gets or sets the maximum allowed number of characters for the text within the InputField.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public int MaximumLength
        {
            get => _impl.MaximumLength;
            set => _impl.MaximumLength = value;
        }

        /// <summary>
        /// Gets or sets the cursor position.
        /// </summary>
        public int CursorPosition
        {
            get => _impl.CursorPosition;
            set => _impl.CursorPosition = value;
        }

        /// <summary>
        /// Gets or sets the password mode, in which the characters in input field are opaquely displayed.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public HiddenInputMode PasswordMode
        {
            get => _impl.PasswordMode;
            set => _impl.PasswordMode = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text can be selected or not.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool SelectionEnabled
        {
            get => _impl.SelectionEnabled;
            set => _impl.SelectionEnabled = value;
        }

        /// <summary>
        /// Gets the selected text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public string SelectedText => _impl.SelectedText;

        /// <summary>
        /// Gets or sets a value indicating whether focus will be cleared on Enter key pressed or not.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public bool ClearFocusOnExecutionKey
        {
            get => _clearFocusOnExecutionKey;
            set
            {
                // Setting the same value again returns early and leaves the flag unchanged.
                if (_clearFocusOnExecutionKey == value)
                {
                    return;
                }
                _clearFocusOnExecutionKey = value;
            }
        }

        /// <summary>
        /// Gets the index of the selected text.<br/>
        /// Start index starts from 1, and End index ends at the character length.
        /// </summary>
        public ClosedRange<int> SelectedTextIndex => _impl.SelectedTextIndex;

        /// <summary>
        /// Gets the input method context.
        /// </summary>
        public InputMethodContext InputMethodContext => _impl.InputMethodContext;

        /// <summary>
        /// Gets or sets color of input text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public Color InputColor
        {
            get => _impl.InputColor;
            set
            {
                _impl.InputColor = value;
                // InputColor is applied and bound in the same way as PlaceholderTextColor, so the
                // color table can set it again through this setter.
                TokenManager.ColorTable.Bind(this, nameof(InputColor), static (o, v) => (o as InputField).InputColor = v, value);
            }
        }

        /// <summary>
        /// Gets or sets font family of input text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public string InputFontFamily
        {
            get => _impl.InputFontFamily;
            set => _impl.InputFontFamily = value;
        }

        /// <summary>
        /// Gets or sets font width of input text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public FontWidth InputFontWidth
        {
            get => _impl.InputFontWidth;
            set => _impl.InputFontWidth = value;
        }

        /// <summary>
        /// Gets or sets font weight of input text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public FontWeight InputFontWeight
        {
            get => _impl.InputFontWeight;
            set => _impl.InputFontWeight = value;
        }

        /// <summary>
        /// Gets or sets font slant of input text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public FontSlant InputFontSlant
        {
            get => _impl.InputFontSlant;
            set => _impl.InputFontSlant = value;
        }

        /// <summary>
        /// Gets or sets font size of input text.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public float InputFontSize
        {
            get => _impl.InputFontSize;
            set => _impl.InputFontSize = value;
        }

        /// <summary>
        /// Sets character filtering based on the Unicode property.<br/>
        /// Include the acceptable characters to the include filter using the <paramref name="include"/> parameter, and exclude the acceptable characters to using the <paramref name="exclude"/> parameter.<br/>
        /// Note that the exclusion filter has a higher priority than the inclusion filter.
        /// </summary>
        /// <param name="include">
        /// The characters to be accepted, separated by commas.<br/>
        /// Set to <see langword="null"/> or an empty string to accept all characters.<br/>
        /// E.g., Set to "Uppercase,Lowercase,Basic_Emoji" for accepting uppercase, lowercase letters, and basic emojis.
        /// </param>
        /// <param name="exclude">
        /// The characters to be rejected, separated by commas.<br/>
        /// This argument is optional, and the default value is <see langword="null"/>.<br/>
        /// E.g., Set to "Whitespace" to exclude all whitespace characters.
        /// </param>
        public void SetInputFilter(string include, string exclude = null)
        {
            _impl.SetInputFilter(include, exclude);
        }

        /// <summary>
        /// Sets the cursor color.
        /// </summary>
        /// <param name="color">The color to set.</param>
        public void SetCursorColor(Color color)
        {
            _impl.SetCursorColor(color);
            // The cursor color is bound under a fixed key, and the bound setter calls this method
            // again. Keep the key stable so later binds for "CursorColor" refer to the same entry.
            TokenManager.ColorTable.Bind(this, "CursorColor", static (o, v) => (o as InputField).SetCursorColor(v), color);
        }

        /// <summary>
        /// Sets the secondary cursor color.
        /// </summary>
        /// <param name="color">The color to set.</param>
        public void SetSecondaryCursorColor(Color color)
        {
            _impl.SetSecondaryCursorColor(color);
            // Binds under its own key, separate from "CursorColor", so the two cursors can be
            // rebound independently.
            TokenManager.ColorTable.Bind(this, "SecondaryCursorColor", static (o, v) => (o as InputField).SetSecondaryCursorColor(v), color);
        }

        /// <summary>
        /// Sets the cursor width.
        /// </summary>
        /// <param name="width">The width to set.</param>
        public void SetCursorWidth(int width)
        {
            _impl.SetCursorWidth(width);
        }

        /// <summary>
        /// Sets the interval and duration for cursor blinking.
        /// </summary>
        /// <param name="interval">The time interval of cursor blinking in seconds. The default time is 0.53 second.</param>
        /// <param name="duration">The total cursor blinking time to automatically stop in seconds. The default time is 5.0 second.</param>
        public void SetCursorBlink(float interval, float duration)
        {
            _impl.SetCursorBlink(interval, duration);
        }

        /// <summary>
        /// Sets the cursor blink effect to disabled.
        /// </summary>
        public void UnsetCursorBlink()
        {
            _impl.UnsetCursorBlink();
        }

        /// <summary>
        /// Sets the selected text color.
        /// </summary>
        /// <param name="color">The color to set.</param>
        public void SetSelectionColor(Color color)
        {
            _impl.SetSelectionColor(color);
            // The selection color is bound under its own key, so the color table can reapply it
            // through this method.
            TokenManager.ColorTable.Bind(this, "SelectionColor", static (o, v) => (o as InputField).SetSelectionColor(v), color);
        }

        /// <summary>
        /// Selects text in the InputField.
        /// </summary>
        /// <param name="startIndex">The starting index of the first character to be selected.</param>
        /// <param name="endIndex">The ending index of the last character to be selected.</param>
        public void SelectText(int startIndex, int endIndex)
        {
            _impl.SelectText(startIndex, endIndex);
        }

        /// <summary>
        /// Selects all text in the InputField.
        /// </summary>
        public void SelectWholeText()
        {
            _impl.SelectWholeText();
        }

        /// <summary>
        /// Clears the selected text.
        /// </summary>
        public void ClearSelection()
        {
            _impl.ClearSelection();
        }

        /// <summary>
        /// Sets the left and right handler image.
        /// </summary>
        /// <param name="leftResourceUrl">The resource url of the left handle image.</param>
        /// <param name="rightResourceUrl">The resource url of the right handle image.</param>
        public void SetSelectionHandleImage(string leftResourceUrl, string rightResourceUrl)
        {
            _impl.SetSelectionHandleImage(leftResourceUrl, rightResourceUrl);
        }

        /// <summary>
        /// Sets the pressed state image of the left and right handler.
        /// </summary>
        /// <param name="leftResourceUrl">The resource url of the pressed state left handle image.</param>
        /// <param name="rightResourceUrl">The resource url of the pressed state right handle image.</param>
        public void SetSelectionHandlePressedImage(string leftResourceUrl, string rightResourceUrl)
        {
            _impl.SetSelectionHandlePressedImage(leftResourceUrl, rightResourceUrl);
        }

        /// <summary>
        /// Sets the capital mode of the input method.
        /// </summary>
        /// <param name="capitalMode">The mode for capital case.</param>
        public void SetInputMethodCapitalMode(AutoCapital capitalMode)
        {
            _impl.SetInputMethodCapitalMode(capitalMode);
        }

        /// <summary>
        /// Sets the panel type of the input method.
        /// </summary>
        /// <param name="panelLayout">The panel layout type.</param>
        public void SetInputMethodPanelType(PanelLayout panelLayout)
        {
            _impl.SetInputMethodPanelType(panelLayout);
        }

        /// <summary>
        /// Sets an action button title.
        /// </summary>
        /// <param name="actionButtonTitle">The title name of the action button.</param>
        public void SetInputMethodActionButtonTitle(ActionButtonTitle actionButtonTitle)
        {
            _impl.SetInputMethodActionButtonTitle(actionButtonTitle);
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
        /// Sets the padding within the InputField region.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public void SetTextPadding(Thickness thickness)
        {
            _impl.SetTextPadding(thickness);
        }

        /// <summary>
        /// _impl holds the native handle the base view wraps, and this view disposes it.
        /// </summary>
        private readonly InputFieldImpl _impl = null;

        /// <summary>
        /// Defaults to true, so Enter-like keys clear focus unless turned off.
        /// </summary>
        private bool _clearFocusOnExecutionKey = true;

        /// <summary>
        /// This API creates InputField object.
        /// </summary>
        /// <since_tizen> 10 </since_tizen>
        public InputField() : this(InputFieldVariables.Default)
        {
            // do nothing
        }

        /// <summary>
        /// This API creates InputField object.
        /// </summary>
        /// <param name="variables">The predefined variable to set paragraph sizes, spacing, and color.</param>
        /// <since_tizen> 10 </since_tizen>
        public InputField(InputFieldVariables variables) : this(variables, new InputFieldImpl())
        {
            // do nothing
        }

        /// <summary>
        /// This API creates InputField object.
        /// </summary>
        /// <param name="variables">The predefined variable to set InputField sizes, spacing, and color.</param>
        /// <param name="impl">The impelment class.</param>
        protected InputField(InputFieldVariables variables, InputFieldImpl impl) : base(impl.Handle, true)
        {
            // The base view is built over impl.Handle, so _impl has to be stored before Initialize
            // and every forwarding member below.
            _impl = impl;
            // The callback raises a measure invalidation every time the implementation reports a
            // change. Unlike Label, it does not check whether a measure has happened yet or
            // whether the size is fixed.
            _impl.Initialize(this, () =>
            {
                SendMeasureInvalidated();
            });

            // The field must be focusable, because the key handler and the focus clearing on the
            // execution key both depend on the field holding focus.
            Focusable = true;

            // Cursor and selection visuals come from UIVariables.Current at construction time. The
            // primary and secondary cursors get the same color.
            SetCursorColor(UIVariables.Current.TextCursorColor);
            SetSecondaryCursorColor(UIVariables.Current.TextCursorColor);
            SetCursorWidth(UIVariables.Current.TextCursorWidth);

            SetSelectionColor(UIVariables.Current.TextSelectionColor);
            SetSelectionHandleImage(UIVariables.Current.TextSelectionHandleLeftImage, UIVariables.Current.TextSelectionHandleRightImage);
            // Grab handles and their popup are turned off for every instance. The handle images
            // set just above still apply to the selection handles.
            _impl.EnableGrabHandle(false);
            _impl.EnableGrabHandlePopup(false);

            // Font and color presets from variables are applied after the cursor and selection
            // setup. The color table bind happens inside the PlaceholderTextColor setter.
            FontFamily = variables.FontFamily;
            FontSize = variables.FontSize;
            TextColor = variables.TextColor;
            PlaceholderTextColor = variables.PlaceholderColor;

            // Handlers are attached last, after all initial properties are set.
            base.KeyEvent += OnKey;
            TouchEvent += OnTouch;
        }

        /// <summary>
        /// Dispose all resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The implementation is released only on an explicit dispose, and before the base
            // view. A finalizer path leaves it to the base.
            if (disposing)
            {
                _impl.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnKey(object sender, KeyEventArgs e)
        {
            // Only key-down reaches the execution-key check and KeyPressed. Key-up events are
            // ignored here.
            if (e.KeyEvent.State == KeyState.Down)
            {
                // Focus is cleared before KeyPressed is raised, so handlers of the execution key
                // already see the field unfocused.
                if (_clearFocusOnExecutionKey && UIConfigManager.Current.IsExecutionKey(e.KeyEvent.KeyPressedName))
                {
                    FocusManager.Instance.ClearFocus();
                }

                // The key name is passed as the event argument, and the original sender is passed
                // on unchanged.
                KeyPressed?.Invoke(sender, e.KeyEvent.KeyPressedName);
            }
            // The key event is never marked handled, so it keeps propagating even after focus was
            // cleared or KeyPressed ran.
            e.Handled = false;
        }

        private void OnTouch(object sender, TouchEventArgs e)
        {
            // Every touch is consumed here, so touches on the field never reach views behind it.
            e.Handled = true;
        }
    }
}
