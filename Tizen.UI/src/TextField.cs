/*
 * Wraps a native single-line text field: it maps InputView's shared properties to this field's own
 * native keys, holds a local password flag that it pushes down as hidden-input settings, and turns
 * three native signals into .NET events. Each event connects its static native signal when the
 * first handler is added and disconnects it when the last one is removed. Native callbacks come in
 * through the explicit ITextFieldSignalHandler methods, which raise the private delegates only
 * while the field is not disposed.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using FieldProperty = Tizen.UI.Internal.DaliPropertyKey.TextField;

namespace Tizen.UI
{
    /// <summary>
    /// A single-line editable text view.
    /// </summary>
    public class TextField : InputView, ITextFieldSignalHandler
    {
        private bool _isPassword = false;

        /// <summary>
        /// Creates a new native field; the true passed to the base makes this object the owner of
        /// that handle.
        /// </summary>
        public TextField() : this(Interop.TextField.New(true).CheckException(), true)
        {
        }

        /// <summary>
        /// Lets a subclass wrap a handle it already has and say whether this object owns it.
        /// </summary>
        protected TextField(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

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
                    StaticTextFieldTextChangedSignal.Connect(Handle);
                }
                _textChanged += value;
            }
            remove
            {
                // The handler is removed before the null check, so the signal is disconnected only
                // after the last handler is gone.
                _textChanged -= value;
                if (_textChanged == null)
                {
                    StaticTextFieldTextChangedSignal.Disconnect(Handle);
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
                // Same rule as TextChanged: connect before the first handler is stored.
                if (_maxLengthReached == null)
                {
                    StaticTextFieldMaxLengthReachedSignal.Connect(Handle);
                }
                _maxLengthReached += value;
            }
            remove
            {
                _maxLengthReached -= value;
                if (_maxLengthReached == null)
                {
                    StaticTextFieldMaxLengthReachedSignal.Disconnect(Handle);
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
                // Same rule as TextChanged: connect before the first handler is stored.
                if (_anchorClicked == null)
                {
                    StaticTextFieldAnchorClickedSignal.Connect(Handle);
                }
                _anchorClicked += value;
            }
            remove
            {
                _anchorClicked -= value;
                if (_anchorClicked == null)
                {
                    StaticTextFieldAnchorClickedSignal.Disconnect(Handle);
                }
            }
        }

        /// <summary>
        /// Hides the typed characters; false shows them again.
        /// </summary>
        public bool IsPassword
        {
            // Returns only the locally stored flag; the native setting is never read back.
            get => _isPassword;
            set
            {
                _isPassword = value;
                // True maps to AlwaysHidden and false to None; the using statement disposes the
                // temporary property value once Set has run.
                using var setting = new HiddenInputSetting { Mode = value ? HiddenInputMode.AlwaysHidden : HiddenInputMode.None }.ToValue();
                DaliProperty.Set(this, FieldProperty.HiddenInputSettings, setting);
            }
        }

        /// <summary>
        /// These keys let InputView's shared properties (text, colours, cursor, placeholder and so
        /// on) reach this field's native properties.
        /// </summary>
        protected override int TextKey => FieldProperty.TEXT;
        protected override int TextColorKey => FieldProperty.TextColor;
        protected override int PixelSizeKey => FieldProperty.PixelSize;
        protected override int FontFamilyKey => FieldProperty.FontFamily;
        protected override int HorizontalAlignmentKey => FieldProperty.HorizontalAlignment;
        protected override int VerticalAlignmentKey => FieldProperty.VerticalAlignment;
        protected override int PrimaryCursorColorKey => FieldProperty.PrimaryCursorColor;
        protected override int MaxLengthKey => FieldProperty.MaxLength;
        protected override int CursorWidthKey => FieldProperty.CursorWidth;
        protected override int EnableMarkupKey => FieldProperty.EnableMarkup;
        protected override int EnableEditingKey => FieldProperty.EnableEditing;
        protected override int PlaceholderTextKey => FieldProperty.PlaceholderText;
        protected override int PlaceholderTextColorKey => FieldProperty.PlaceholderTextColor;

        void ITextFieldSignalHandler.OnTextChangedSignal(IntPtr view)
        {
            // Signals that arrive after disposal are dropped.
            if (!IsDisposed)
            {
                _textChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void ITextFieldSignalHandler.OnMaxLengthReachedSignal(IntPtr view)
        {
            if (!IsDisposed)
            {
                _maxLengthReached?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// hrefLength counts bytes, not characters, so "a.html" arrives with a length of 6.
        /// </summary>
        void ITextFieldSignalHandler.OnAnchorClickedSignal(IntPtr view, IntPtr href, uint hrefLength)
        {
            if (!IsDisposed)
            {
                // The href comes as UTF-8 bytes without a terminator.
                _anchorClicked?.Invoke(this, new AnchorClickedEventArgs() { Href = Marshal.PtrToStringUTF8(href, (int)hrefLength) });
            }
        }
    }
}
