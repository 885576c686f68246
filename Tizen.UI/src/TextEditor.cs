/*
 * Presents a multi-line editable text view. It gives its InputView base the editor property index
 * behind each shared text property, turns three native editor signals into C# events, and maps two
 * locally kept line height fields onto native properties. Each event connects to its native signal
 * when the first handler is added and disconnects when the delegate is null after a removal.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using EditorProperty = Tizen.UI.Internal.DaliPropertyKey.TextEditor;

namespace Tizen.UI
{
    /// <summary>
    /// A multi-line editable text view.
    /// </summary>
    public class TextEditor : InputView, ITextEditorSignalHandler
    {
        /// <summary>
        /// Line height state lives only in these fields. The getters return them without reading
        /// the native editor, so they show the last values set here.
        /// </summary>
        private bool _isAbsoluteLineHeight = false;
        /// <summary>
        /// Nothing is written natively at construction. The native line properties change only once
        /// a setter changes a value.
        /// </summary>
        private float _lineHeight = 1;

        public TextEditor() : this(Interop.TextEditor.New(true).CheckException(), true)
        {
        }

        /// <summary>
        /// Lets subclasses wrap an existing native editor; ownsHandle says whether this wrapper
        /// releases it.
        /// </summary>
        protected TextEditor(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        /// <summary>
        /// Backing delegates. Null means no subscriber, and the accessors test for null to decide
        /// when to connect or disconnect.
        /// </summary>
        private event EventHandler _textChanged;
        private event EventHandler _maxLengthReached;
        private event EventHandler<AnchorClickedEventArgs> _anchorClicked;

        /// <summary>
        /// Occurs when the text changes.
        /// </summary>
        public event EventHandler TextChanged
        {
            add
            {
                // One native connection serves all subscribers, made for the first one.
                if (_textChanged == null)
                {
                    StaticTextEditorTextChangedSignal.Connect(Handle);
                }
                _textChanged += value;
            }
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged.
                // Disconnect runs whenever the delegate is null after removal.
                _textChanged -= value;
                if (_textChanged == null)
                {
                    StaticTextEditorTextChangedSignal.Disconnect(Handle);
                }
            }
        }

        /// <summary>
        /// Occurs when input reaches MaxLength.
        /// </summary>
        public event EventHandler MaxLengthReached
        {
            add
            {
                // Follows the same scheme as TextChanged: connect only for the first handler.
                if (_maxLengthReached == null)
                {
                    StaticTextEditorMaxLengthReachedSignal.Connect(Handle);
                }
                _maxLengthReached += value;
            }
            remove
            {
                _maxLengthReached -= value;
                if (_maxLengthReached == null)
                {
                    StaticTextEditorMaxLengthReachedSignal.Disconnect(Handle);
                }
            }
        }

        /// <summary>
        /// Occurs when an anchor of markup text is clicked.
        /// </summary>
        public event EventHandler<AnchorClickedEventArgs> AnchorClicked
        {
            add
            {
                if (_anchorClicked == null)
                {
                    StaticTextEditorAnchorClickedSignal.Connect(Handle);
                }
                _anchorClicked += value;
            }
            remove
            {
                _anchorClicked -= value;
                if (_anchorClicked == null)
                {
                    StaticTextEditorAnchorClickedSignal.Disconnect(Handle);
                }
            }
        }

        /// <summary>
        /// Whether LineHeight is a height in pixels rather than a multiple of the font height.
        /// </summary>
        public bool IsAbsoluteLineHeight
        {
            get => _isAbsoluteLineHeight;
            set
            {
                // Native properties are rewritten only when the mode really changes.
                if (_isAbsoluteLineHeight != value)
                {
                    _isAbsoluteLineHeight = value;
                    // Reinterprets the stored value under the new mode. LineHeight 24 followed by
                    // IsAbsoluteLineHeight true turns a 24× multiplier into a 24-pixel minimum
                    // line size.
                    UpdateLineHeight();
                }
            }
        }

        /// <summary>
        /// The line height: a multiple of the font height (default 1), or pixels when
        /// IsAbsoluteLineHeight is true.
        /// </summary>
        public float LineHeight
        {
            get => _lineHeight;
            set
            {
                // Uses exact float comparison. NaN never compares equal, so every NaN assignment
                // writes again.
                if (_lineHeight != value)
                {
                    _lineHeight = value;
                    UpdateLineHeight();
                }
            }
        }

        /// <summary>
        /// Each override gives the base the editor's property index for that shared property.
        /// </summary>
        protected override int TextKey => EditorProperty.TEXT;
        protected override int TextColorKey => EditorProperty.TextColor;
        protected override int PixelSizeKey => EditorProperty.PixelSize;
        protected override int FontFamilyKey => EditorProperty.FontFamily;
        protected override int HorizontalAlignmentKey => EditorProperty.HorizontalAlignment;
        protected override int VerticalAlignmentKey => EditorProperty.VerticalAlignment;
        protected override int PrimaryCursorColorKey => EditorProperty.PrimaryCursorColor;
        protected override int MaxLengthKey => EditorProperty.MaxLength;
        protected override int CursorWidthKey => EditorProperty.CursorWidth;
        protected override int EnableMarkupKey => EditorProperty.EnableMarkup;
        protected override int EnableEditingKey => EditorProperty.EnableEditing;
        protected override int PlaceholderTextKey => EditorProperty.PlaceholderText;
        protected override int PlaceholderTextColorKey => EditorProperty.PlaceholderTextColor;

        void ITextEditorSignalHandler.OnTextChangedSignal(IntPtr view)
        {
            // Signals that arrive after disposal are dropped, so no handler sees a disposed
            // sender. The view pointer is not used.
            if (!IsDisposed)
            {
                _textChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void ITextEditorSignalHandler.OnMaxLengthReachedSignal(IntPtr view)
        {
            if (!IsDisposed)
            {
                _maxLengthReached?.Invoke(this, EventArgs.Empty);
            }
        }

        void ITextEditorSignalHandler.OnAnchorClickedSignal(IntPtr view, IntPtr href, uint hrefLength)
        {
            // The null-conditional call skips building the args, and so skips decoding the href,
            // when nobody has subscribed.
            if (!IsDisposed)
            {
                // The href comes as UTF-8 bytes without a terminator.
                _anchorClicked?.Invoke(this, new AnchorClickedEventArgs() { Href = Marshal.PtrToStringUTF8(href, (int)hrefLength) });
            }
        }

        /// <summary>
        /// Both properties are written each time so that the unused mode stays neutral. Relative
        /// mode with LineHeight 1.5 sets MinLineSize 0 and RelativeLineHeight 1.5. Absolute mode
        /// with LineHeight 30 sets RelativeLineHeight 1 and MinLineSize to ToPoint(30).
        /// </summary>
        private void UpdateLineHeight()
        {
            // As in TextView: an absolute height is a minimum line size in points with the
            // relative height at 1, otherwise the relative multiplier with no minimum.
            if (_isAbsoluteLineHeight)
            {
                DaliProperty.Set(this, EditorProperty.RelativeLineHeight, 1f);
                DaliProperty.Set(this, EditorProperty.MinLineSize, DisplayMetrics.ToPoint(_lineHeight));
            }
            else
            {
                DaliProperty.Set(this, EditorProperty.MinLineSize, 0.0f);
                DaliProperty.Set(this, EditorProperty.RelativeLineHeight, _lineHeight);
            }
        }
    }
}
