/*
 * A focusable, editable text view that is a thin facade over an InputEditorImpl: the view is built
 * on the impl's handle, and nearly every property, method and event forwards straight to that
 * impl. Construction first passes the impl a re-measure callback. It then applies cursor,
 * selection and handle styling from UIVariables.Current, turns off the grab handle and its popup,
 * and finally applies font and color values from an InputEditorVariables. Color setters also
 * register a callback with TokenManager.ColorTable that can reapply the color. Key-down events are
 * republished as KeyPressed with the key name, and every touch is marked handled.
 */
using System;
using Tizen.UI;

namespace Tizen.UI.Components.Material
{
    public class InputEditor : View, IText, ITextAlignment, ITextEditable, IFontSizeScale, ITextPadding, IDecoratableText
    {
        /// <summary>
        /// Holds the editing behavior; every forwarded member reads or writes it, and Dispose
        /// disposes it when disposing is true.
        /// </summary>
        private readonly InputEditorImpl _impl;

        /// <summary>
        /// Takes font family, font size, text color and placeholder color from
        /// InputEditorVariables.Default.
        /// </summary>
        public InputEditor() : this(InputEditorVariables.Default)
        {
        }

        /// <summary>
        /// Creates a fresh InputEditorImpl for each instance, so no two editors share one.
        /// </summary>
        public InputEditor(InputEditorVariables variables) : this(variables, new InputEditorImpl())
        {
        }

        /// <summary>
        /// Lets subclasses supply their own impl; the base view is constructed on impl.Handle, so
        /// the impl must exist before this body runs. Inside, _impl is assigned first because every
        /// setter that follows delegates to it. The font and color values from variables are
        /// applied after the UIVariables cursor and selection styling.
        /// </summary>
        protected InputEditor(InputEditorVariables variables, InputEditorImpl impl) : base(impl.Handle, true)
        {
            _impl = impl;
            // The callback handed to the impl calls SendMeasureInvalidated, so whenever the impl
            // invokes it, this view's measurement is invalidated and layout can size it again.
            _impl.Initialize(this, () =>
            {
                SendMeasureInvalidated();
            });

            Focusable = true;
            // The same theme cursor color goes to both the primary and the secondary cursor; each
            // of these setter calls also registers a binding in the color table.
            SetCursorColor(UIVariables.Current.TextCursorColor);
            SetSecondaryCursorColor(UIVariables.Current.TextCursorColor);
            SetCursorWidth(UIVariables.Current.TextCursorWidth);
            SetSelectionColor(UIVariables.Current.TextSelectionColor);
            SetSelectionHandleImage(
                UIVariables.Current.TextSelectionHandleLeftImage,
                UIVariables.Current.TextSelectionHandleRightImage);
            // The grab handle and its popup start disabled, even though selection handle images
            // were set just above.
            _impl.EnableGrabHandle(false);
            _impl.EnableGrabHandlePopup(false);

            FontFamily = variables.FontFamily;
            FontSize = variables.FontSize;
            TextColor = variables.TextColor;
            // Goes through the property setter rather than the impl, so the color is also bound in
            // the color table.
            PlaceholderTextColor = variables.PlaceholderColor;

            // Key events feed KeyPressed through OnKey; touch events are marked handled by
            // OnTouch.
            KeyEvent += OnKey;
            TouchEvent += OnTouch;
        }

        /// <summary>
        /// The forwarding accessors attach handlers to the impl's event itself, so this view stores
        /// no delegate for it; the same holds for the other forwarded events below.
        /// </summary>
        public event EventHandler<AnchorClickedEventArgs> AnchorClicked
        {
            add => _impl.AnchorClicked += value;
            remove => _impl.AnchorClicked -= value;
        }

        /// <summary>
        /// Unlike the other events, this one is raised by this class, from OnKey, and carries the
        /// key's pressed name.
        /// </summary>
        public event EventHandler<string> KeyPressed;

        public event EventHandler TextChanged
        {
            add => _impl.TextChanged += value;
            remove => _impl.TextChanged -= value;
        }

        public event EventHandler CursorMoved
        {
            add => _impl.CursorMoved += value;
            remove => _impl.CursorMoved -= value;
        }

        public event EventHandler MaximumLengthReached
        {
            add => _impl.MaximumLengthReached += value;
            remove => _impl.MaximumLengthReached -= value;
        }

        public event EventHandler SelectionChanged
        {
            add => _impl.SelectionChanged += value;
            remove => _impl.SelectionChanged -= value;
        }

        public event EventHandler SelectionStarted
        {
            add => _impl.SelectionStarted += value;
            remove => _impl.SelectionStarted -= value;
        }

        public event EventHandler SelectionCleared
        {
            add => _impl.SelectionCleared += value;
            remove => _impl.SelectionCleared -= value;
        }

        public string Text
        {
            get => _impl.Text;
            set => _impl.Text = value;
        }

        public string FontFamily
        {
            get => _impl.FontFamily;
            set => _impl.FontFamily = value;
        }

        public bool SystemFontFamilyEnabled
        {
            get => _impl.SystemFontFamilyEnabled;
            set => _impl.SystemFontFamilyEnabled = value;
        }

        public Color TextColor
        {
            get => _impl.TextColor;
            set => _impl.TextColor = value;
        }

        public float FontSize
        {
            get => _impl.FontSize;
            set => _impl.FontSize = value;
        }

        public bool IsMarkupEnabled
        {
            get => _impl.IsMarkupEnabled;
            set => _impl.IsMarkupEnabled = value;
        }

        public TextOverflow TextOverflow
        {
            get => _impl.TextOverflow;
            set => _impl.TextOverflow = value;
        }

        public LineBreakMode LineWLineBreakModerapMode
        {
            get => _impl.LineBreakMode;
            set => _impl.LineBreakMode = value;
        }

        public FontWidth FontWidth
        {
            get => _impl.FontWidth;
            set => _impl.FontWidth = value;
        }

        public FontWeight FontWeight
        {
            get => _impl.FontWeight;
            set => _impl.FontWeight = value;
        }

        public FontSlant FontSlant
        {
            get => _impl.FontSlant;
            set => _impl.FontSlant = value;
        }

        public Underline? Underline
        {
            get => _impl.Underline;
            set => _impl.Underline = value;
        }

        public TextShadow? TextShadow
        {
            get => _impl.TextShadow;
            set => _impl.TextShadow = value;
        }

        public Outline? Outline
        {
            get => _impl.Outline;
            set => _impl.Outline = value;
        }

        public Strikethrough? Strikethrough
        {
            get => _impl.Strikethrough;
            set => _impl.Strikethrough = value;
        }


        public float FontSizeScale
        {
            get => _impl.FontSizeScale;
            set => _impl.FontSizeScale = value;
        }

        /// <summary>
        /// Read-only, unlike FontSizeScale; the value is taken from the impl as is.
        /// </summary>
        public float AdjustedFontSizeScale => _impl.AdjustedFontSizeScale;

        public float MinimumFontSizeScale
        {
            get => _impl.MinimumFontSizeScale;
            set => _impl.MinimumFontSizeScale = value;
        }

        public float MaximumFontSizeScale
        {
            get => _impl.MaximumFontSizeScale;
            set => _impl.MaximumFontSizeScale = value;
        }

        public bool SystemFontSizeScaleEnabled
        {
            get => _impl.SystemFontSizeScaleEnabled;
            set => _impl.SystemFontSizeScaleEnabled = value;
        }

        public TextAlignment HorizontalAlignment
        {
            get => _impl.HorizontalAlignment;
            set => _impl.HorizontalAlignment = value;
        }

        public TextAlignment VerticalAlignment
        {
            get => _impl.VerticalAlignment;
            set => _impl.VerticalAlignment = value;
        }

        public bool IsEditable
        {
            get => _impl.IsEditable;
            set => _impl.IsEditable = value;
        }

        public string PlaceholderText
        {
            get => _impl.Placeholder;
            set => _impl.Placeholder = value;
        }

        /// <summary>
        /// The setter writes the impl first and then registers in TokenManager.ColorTable, under
        /// the property name, a static callback that casts the owner back to InputEditor and
        /// reassigns this property. Because the lambda is static it captures nothing, so the owner
        /// is passed in as its argument.
        /// </summary>
        public Color PlaceholderTextColor
        {
            set
            {
                _impl.PlaceholderColor = value;
                TokenManager.ColorTable.Bind(this, nameof(PlaceholderTextColor),
                    static (o, v) => (o as InputEditor).PlaceholderTextColor = v, value);
            }
            get => _impl.PlaceholderColor;
        }

        public int MaximumLength
        {
            get => _impl.MaximumLength;
            set => _impl.MaximumLength = value;
        }

        public float LineHeight
        {
            set => _impl.LineHeight = value;
            get => _impl.LineHeight;
        }

        public bool IsAbsoluteLineHeight
        {
            set => _impl.IsAbsoluteLineHeight = value;
            get => _impl.IsAbsoluteLineHeight;
        }

        public int CursorPosition
        {
            set => _impl.CursorPosition = value;
            get => _impl.CursorPosition;
        }

        public bool SelectionEnabled
        {
            set => _impl.SelectionEnabled = value;
            get => _impl.SelectionEnabled;
        }

        public string SelectedText => _impl.SelectedText;

        /// <summary>
        /// Start and end indices of the current selection as a closed range, read from the impl.
        /// </summary>
        public ClosedRange<int> SelectedTextIndex => _impl.SelectedTextIndex;

        public InputMethodContext InputMethodContext => _impl.InputMethodContext;

        /// <summary>
        /// Follows the same write-then-bind pattern as PlaceholderTextColor, keyed by the name
        /// InputColor.
        /// </summary>
        public Color InputColor
        {
            set
            {
                _impl.InputColor = value;
                TokenManager.ColorTable.Bind(this, nameof(InputColor),
                    static (o, v) => (o as InputEditor).InputColor = v, value);
            }
            get => _impl.InputColor;
        }

        public string InputFontFamily
        {
            get => _impl.InputFontFamily;
            set => _impl.InputFontFamily = value;
        }

        public FontWidth InputFontWidth
        {
            get => _impl.InputFontWidth;
            set => _impl.InputFontWidth = value;
        }

        public FontWeight InputFontWeight
        {
            get => _impl.InputFontWeight;
            set => _impl.InputFontWeight = value;
        }

        public FontSlant InputFontSlant
        {
            get => _impl.InputFontSlant;
            set => _impl.InputFontSlant = value;
        }

        public float InputFontSize
        {
            get => _impl.InputFontSize;
            set => _impl.InputFontSize = value;
        }

        /// <summary>
        /// A method rather than a property, but it only reads the impl's LineCount.
        /// </summary>
        public int GetLineCount() => _impl.LineCount;


        /// <summary>
        /// Because exclude defaults to null, callers may pass only the include pattern; both
        /// strings go to the impl unchanged.
        /// </summary>
        public void SetInputFilter(string include, string exclude = null) => _impl.SetInputFilter(include, exclude);


        /// <summary>
        /// Binds under the literal key CursorColor, since there is no property to take nameof from.
        /// The callback re-enters this method, which applies the color and binds again.
        /// </summary>
        public void SetCursorColor(Color color)
        {
            _impl.SetCursorColor(color);
            TokenManager.ColorTable.Bind(this, "CursorColor", static (o, v) =>
                (o as InputEditor).SetCursorColor(v), color);
        }
        public void SetSecondaryCursorColor(Color color)
        {
            _impl.SetSecondaryCursorColor(color);
            TokenManager.ColorTable.Bind(this, "SecondaryCursorColor", static (o, v) =>
                (o as InputEditor).SetSecondaryCursorColor(v), color);
        }
        /// <summary>
        /// Width and blink settings are not colors, so these forward to the impl without a
        /// color-table binding.
        /// </summary>
        public void SetCursorWidth(int width) => _impl.SetCursorWidth(width);
        public void SetCursorBlink(float interval, float duration) => _impl.SetCursorBlink(interval, duration);
        public void UnsetCursorBlink() => _impl.UnsetCursorBlink();

        /// <summary>
        /// Uses the same apply-then-bind pattern as SetCursorColor, keyed by SelectionColor.
        /// </summary>
        public void SetSelectionColor(Color color)
        {
            _impl.SetSelectionColor(color);
            TokenManager.ColorTable.Bind(this, "SelectionColor",
                static (o, v) => (o as InputEditor).SetSelectionColor(v), color);
        }
        public void SelectText(int startIndex, int endIndex) => _impl.SelectText(startIndex, endIndex);

        public void SelectWholeText() => _impl.SelectWholeText();

        public void ClearSelection() => _impl.ClearSelection();

        /// <summary>
        /// The constructor calls this with the theme's left and right handle images.
        /// </summary>
        public void SetSelectionHandleImage(string leftResourceUrl, string rightResourceUrl) =>
            _impl.SetSelectionHandleImage(leftResourceUrl, rightResourceUrl);

        public void SetSelectionHandlePressedImage(string leftResourceUrl, string rightResourceUrl) =>
            _impl.SetSelectionHandlePressedImage(leftResourceUrl, rightResourceUrl);

        public void SetInputMethodCapitalMode(AutoCapital capitalMode) => _impl.SetInputMethodCapitalMode(capitalMode);

        public void SetInputMethodPanelType(PanelLayout panelLayout) => _impl.SetInputMethodPanelType(panelLayout);

        public void SetInputMethodActionButtonTitle(ActionButtonTitle actionButtonTitle) =>
            _impl.SetInputMethodActionButtonTitle(actionButtonTitle);

        public void SetFontVariation(string tag, float value) => _impl.SetFontVariation(tag, value);

        public void SetTextPadding(Thickness thickness) => _impl.SetTextPadding(thickness);

        /// <summary>
        /// With disposing true, the impl is disposed before the base view; with false, only the
        /// base runs and the impl is left untouched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _impl.Dispose();
            }

            base.Dispose(disposing);
        }

        private void OnKey(object sender, KeyEventArgs e)
        {
            // Only the Down state raises KeyPressed, so any other key state is ignored here.
            if (e.KeyEvent.State == KeyState.Down)
            {
                KeyPressed?.Invoke(sender, e.KeyEvent.KeyPressedName);
            }

            // The event is always left unhandled, so this handler never marks it as consumed,
            // whatever KeyPressed subscribers do.
            e.Handled = false;
        }

        private void OnTouch(object sender, Tizen.UI.TouchEventArgs e)
        {
            // Every touch on this view is reported as handled.
            e.Handled = true;
        }
    }
}
