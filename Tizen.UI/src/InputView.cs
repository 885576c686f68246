/*
 * Exposes the shared editable-text properties as thin wrappers over DaliProperty.Get and Set on
 * the view's native handle. Every index comes from an abstract key property, so the same code
 * serves any control kind whose subclass returns its own indices. Nothing is cached: each getter
 * reads the native value and each setter writes it at once. String setters turn null into an empty
 * string, and TextColor also reports token changes. The alignment and read-only properties convert
 * between the managed value and what the native side stores.
 */
using System;
using Tizen.UI.Internal;

namespace Tizen.UI
{
    /// <summary>
    /// The base of the editable text views (TextField, TextEditor). Each subclass names the
    /// native property indices of its own control kind.
    /// </summary>
    public abstract class InputView : View
    {
        /// <summary>
        /// Reachable only from a subclass, which passes a handle whose control kind matches the key
        /// indices it returns.
        /// </summary>
        protected InputView(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        public string Text
        {
            get
            {
                DaliProperty.Get(this, TextKey, out string text);
                return text;
            }
            set
            {
                // A null value is written as an empty string.
                DaliProperty.Set(this, TextKey, value ?? "");
            }
        }

        public Color TextColor
        {
            get
            {
                DaliProperty.Get(this, TextColorKey, out Color color);
                return color;
            }
            set
            {
                DaliProperty.Set(this, TextColorKey, value);
                // The token notice goes out only when a token handler exists, and only after the
                // native write, so a handler that reads TextColor sees the new colour.
                if (HasTokenHandler)
                {
                    SendTokenPropertyChanged(ColorTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.TextColor, value));
                }
            }
        }

        /// <summary>
        /// The font size in pixels.
        /// </summary>
        public float FontSize
        {
            get
            {
                DaliProperty.Get(this, PixelSizeKey, out float size);
                return size;
            }
            set
            {
                DaliProperty.Set(this, PixelSizeKey, value);
            }
        }

        public string FontFamily
        {
            get
            {
                DaliProperty.Get(this, FontFamilyKey, out string family);
                return family;
            }
            set
            {
                // As with Text, null is written as an empty string.
                DaliProperty.Set(this, FontFamilyKey, value ?? "");
            }
        }

        public TextAlignment HorizontalAlignment
        {
            get
            {
                // Written as the enum value, read back as the native alignment name.
                DaliProperty.Get(this, HorizontalAlignmentKey, out string name);
                return EnumExtensions.HorizontalNameToEnum(name);
            }
            set
            {
                // The enum is written as its int value, but the getter parses the returned name,
                // so both conversions must agree on every alignment.
                DaliProperty.Set(this, HorizontalAlignmentKey, (int)value);
            }
        }

        public TextAlignment VerticalAlignment
        {
            get
            {
                DaliProperty.Get(this, VerticalAlignmentKey, out string name);
                return EnumExtensions.VerticalNameToEnum(name);
            }
            set
            {
                // Same split as HorizontalAlignment: written as an int, read back as a name
                // through VerticalNameToEnum.
                DaliProperty.Set(this, VerticalAlignmentKey, (int)value);
            }
        }

        public Color PrimaryCursorColor
        {
            get
            {
                DaliProperty.Get(this, PrimaryCursorColorKey, out Color color);
                return color;
            }
            set
            {
                DaliProperty.Set(this, PrimaryCursorColorKey, value);
            }
        }

        /// <summary>
        /// The most characters the view takes; reaching it raises MaxLengthReached.
        /// </summary>
        public int MaxLength
        {
            get
            {
                DaliProperty.Get(this, MaxLengthKey, out int length);
                return length;
            }
            set
            {
                DaliProperty.Set(this, MaxLengthKey, value);
            }
        }

        public int CursorWidth
        {
            get
            {
                DaliProperty.Get(this, CursorWidthKey, out int width);
                return width;
            }
            set
            {
                DaliProperty.Set(this, CursorWidthKey, value);
            }
        }

        public bool IsMarkupEnabled
        {
            get
            {
                DaliProperty.Get(this, EnableMarkupKey, out bool enabled);
                return enabled;
            }
            set
            {
                DaliProperty.Set(this, EnableMarkupKey, value);
            }
        }

        /// <summary>
        /// A read-only view shows its text but cannot be edited.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                DaliProperty.Get(this, EnableEditingKey, out bool editable);
                // The native flag means editable, so it is the inverse of IsReadOnly: reading true
                // gives IsReadOnly false.
                return !editable;
            }
            set
            {
                // For example, IsReadOnly = true writes false under EnableEditingKey.
                DaliProperty.Set(this, EnableEditingKey, !value);
            }
        }

        /// <summary>
        /// The text shown while the view is empty.
        /// </summary>
        public string PlaceholderText
        {
            get
            {
                DaliProperty.Get(this, PlaceholderTextKey, out string text);
                return text;
            }
            set
            {
                // Null is written as an empty string, as in Text.
                DaliProperty.Set(this, PlaceholderTextKey, value ?? "");
            }
        }

        public Color PlaceholderTextColor
        {
            get
            {
                DaliProperty.Get(this, PlaceholderTextColorKey, out Color color);
                return color;
            }
            set
            {
                DaliProperty.Set(this, PlaceholderTextColorKey, value);
            }
        }

        /// <summary>
        /// These thirteen abstract keys supply the native indices that every wrapper above uses.
        /// Each key is read on every get or set, so a subclass may compute it, but it must return
        /// the index for its own control kind.
        /// </summary>
        protected abstract int TextKey { get; }
        protected abstract int TextColorKey { get; }
        protected abstract int PixelSizeKey { get; }
        protected abstract int FontFamilyKey { get; }
        protected abstract int HorizontalAlignmentKey { get; }
        protected abstract int VerticalAlignmentKey { get; }
        protected abstract int PrimaryCursorColorKey { get; }
        protected abstract int MaxLengthKey { get; }
        protected abstract int CursorWidthKey { get; }
        protected abstract int EnableMarkupKey { get; }
        protected abstract int EnableEditingKey { get; }
        protected abstract int PlaceholderTextKey { get; }
        protected abstract int PlaceholderTextColorKey { get; }
    }
}
