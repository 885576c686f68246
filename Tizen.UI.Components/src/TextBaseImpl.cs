/*
 * Wraps a native text component whose property indices, anchor signal and font-variation
 * registration come from a subclass, and routes every property read and write through DaliProperty
 * on the owner view. The native handle is made in the constructor, while Initialize supplies the
 * owner and a resize callback; the property accessors act through that owner, so Initialize has to
 * come before them. Setters that can change the text's measured size call SizeInvalidated, which
 * forwards to that callback. Font family and font size scale can follow system values: enabling
 * either saves the current value, subscribes to a UITextManager change event and pushes the system
 * value, and disabling unsubscribes and restores the saved value. Anchor clicks reach managed
 * subscribers through a native callback that is connected for the first subscriber and
 * disconnected after the last.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Components
{
    /// <summary>
    /// The base implementation of a native text component.
    /// </summary>
    public abstract class TextBaseImpl : IDisposable, IText, ITextAlignment, IFontSizeScale, ITextPadding
    {
        /// <summary>
        /// Holds the delegate whose function pointer is handed to native code, so the garbage
        /// collector cannot reclaim it while the native side may still call it.
        /// </summary>
        private AnchorClickedDelegate _anchorClickedHandler;
        /// <summary>
        /// Produced by the subclass in the constructor and exposed through Handle, which
        /// GetHeightForWidth queries directly.
        /// </summary>
        private nint _nativeHandle;
        private View _owner;
        /// <summary>
        /// Stays null until Initialize runs, so any size invalidation before then is silently
        /// dropped.
        /// </summary>
        private Action _resizedHandler;
        /// <summary>
        /// Saved when system font size scale is switched on and written back when it is switched
        /// off.
        /// </summary>
        private float _backupFontSizeScale;
        /// <summary>
        /// Saved when the system font family is switched on and written back when it is switched
        /// off.
        /// </summary>
        private string _backupFontFamily;
        private bool _isDisposed;
        private bool _systemFontFamilyEnabled;
        private bool _systemFontSizeScaleEnabled;
        /// <summary>
        /// Kept only here; the getter never reads the native ellipsis settings back.
        /// </summary>
        private TextOverflow _textOverflow;
        /// <summary>
        /// These four decoration fields are caches: their getters return the last value set, not
        /// what the native side currently holds.
        /// </summary>
        private Underline? _underline;
        private TextShadow? _textShadow;
        private Outline? _outline;
        private Strikethrough? _strikethrough;
        /// <summary>
        /// Filled lazily from the native font style by the FontStyle getter while it still equals
        /// default.
        /// </summary>
        private FontStyle _fontStyle;
        /// <summary>
        /// The minimum and maximum act as a clamp only while the system font size scale is enabled;
        /// OnInitialized replaces both with the configured bounds.
        /// </summary>
        private float _fontSizeScale = 1.0f;
        private float _minimumFontSizeScale = 0.01f;
        private float _maximumFontSizeScale = float.PositiveInfinity;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBaseImpl"/> class.
        /// </summary>
        public TextBaseImpl()
        {
            // Calls an abstract member from the base constructor, so the override runs before any
            // derived constructor body and cannot rely on fields set there.
            _nativeHandle = CreateNativeHandle();
        }

        ~TextBaseImpl()
        {
            // Passing false skips the event unsubscriptions, which Dispose(bool) performs only on
            // an explicit Dispose.
            Dispose(false);
        }

        private event EventHandler<AnchorClickedEventArgs> _anchorClicked;

        /// <summary>
        /// Occurs when an anchor is clicked.
        /// </summary>
        public event EventHandler<AnchorClickedEventArgs> AnchorClicked
        {
            add
            {
                // Only the first subscriber connects the native signal; later ones are just added
                // to the managed event.
                if (_anchorClicked is null)
                {
                    _anchorClickedHandler = new AnchorClickedDelegate(OnAnchorClicked);
                    ConnectAnchorClicked(Marshal.GetFunctionPointerForDelegate<Delegate>(_anchorClickedHandler));
                }
                _anchorClicked += value;
            }
            remove
            {
                _anchorClicked -= value;
                // The handler check makes a remove without a prior add harmless; the disconnect
                // uses the same delegate instance that was connected.
                if (_anchorClicked is null && _anchorClickedHandler is not null)
                {
                    DisconnectAnchorClicked(Marshal.GetFunctionPointerForDelegate<Delegate>(_anchorClickedHandler));
                    _anchorClickedHandler = null;
                }
            }
        }

        /// <summary>
        /// Gets the view which owns this implementation.
        /// </summary>
        public View Owner => _owner;

        /// <summary>
        /// Gets the native handle.
        /// </summary>
        public nint Handle => _nativeHandle;

        /// <summary>
        /// Gets a value whether this instance is disposed.
        /// </summary>
        public bool IsDisposed => _isDisposed;

        /// <summary>
        /// Gets or sets the text to be displayed.
        /// </summary>
        public string Text
        {
            get
            {
                DaliProperty.Get(Owner, GetTextPropertyIndex(), out string text);
                return text;
            }
            set
            {
                // Null is stored as an empty string, and the size is invalidated because the text
                // drives the natural size.
                DaliProperty.Set(Owner, GetTextPropertyIndex(), value ?? string.Empty);
                SizeInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets the font family.
        /// </summary>
        public string FontFamily
        {
            get
            {
                DaliProperty.Get(Owner, GetFontFamilyPropertyIndex(), out string fontFamily);
                return fontFamily;
            }
            set
            {
                // Turning the system family off first may write the backup family, which the next
                // call then overwrites; for example, with the system family on, setting "A" writes
                // the backup and then "A", invalidating twice.
                SystemFontFamilyEnabled = false;
                SetFontFamilyProperty(value);
            }
        }

        /// <summary>
        /// Gets or sets whether the system font family is used.
        /// </summary>
        public bool SystemFontFamilyEnabled
        {
            get => _systemFontFamilyEnabled;
            set
            {
                // Without this early return a repeated enable would subscribe the handler twice.
                if (_systemFontFamilyEnabled == value)
                {
                    return;
                }

                _systemFontFamilyEnabled = value;
                if (_systemFontFamilyEnabled)
                {
                    // The current family is read before the system family is written, otherwise
                    // the backup would capture the system value.
                    _backupFontFamily = FontFamily;
                    SetFontFamilyProperty(UITextManager.SystemFontFamily);
                    UITextManager.SystemFontFamilyChangedInternal += OnSystemFontChanged;
                    return;
                }

                SetFontFamilyProperty(_backupFontFamily);
                UITextManager.SystemFontFamilyChangedInternal -= OnSystemFontChanged;
            }
        }

        /// <summary>
        /// Gets or sets the text color.
        /// </summary>
        public Color TextColor
        {
            get
            {
                DaliProperty.Get(Owner, GetTextColorPropertyIndex(), out Color color);
                return color;
            }
            set
            {
                // Color does not affect layout, so no size invalidation is made here.
                DaliProperty.Set(Owner, GetTextColorPropertyIndex(), value);
            }
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        public float FontSize
        {
            get
            {
                DaliProperty.Get(Owner, GetPixelSizePropertyIndex(), out float fontSize);
                return fontSize;
            }
            set
            {
                DaliProperty.Set(Owner, GetPixelSizePropertyIndex(), value);
                SizeInvalidated();
            }
        }

        /// <summary>
        /// Gets or sets whether to use markup.
        /// </summary>
        public bool IsMarkupEnabled
        {
            get
            {
                DaliProperty.Get(Owner, GetMarkupEnabledPropertyIndex(), out bool enabled);
                return enabled;
            }
            set
            {
                DaliProperty.Set(Owner, GetMarkupEnabledPropertyIndex(), value);
            }
        }

        /// <summary>
        /// Gets or sets the text overflow.
        /// </summary>
        public TextOverflow TextOverflow
        {
            get => _textOverflow;
            set
            {
                if (_textOverflow == value)
                {
                    return;
                }

                // The field is stored before SetTextOverflow because that method reads
                // _textOverflow for the ellipsis flag.
                _textOverflow = value;
                SetTextOverflow(value);
                // Rewriting the text forces the native side to lay out again with the new overflow
                // mode.
                RequestUpdateManually();
            }
        }

        /// <summary>
        /// Gets or sets the font style width.
        /// </summary>
        public FontWidth FontWidth
        {
            get => FontStyle.Width;
            set
            {
                // Reads the whole style, changes one component and writes it back through the
                // FontStyle setter, so the native property and size invalidation are refreshed
                // together.
                var style = FontStyle;
                style.Width = value;
                FontStyle = style;
            }
        }

        /// <summary>
        /// Gets or sets the font style weight.
        /// </summary>
        public FontWeight FontWeight
        {
            get => FontStyle.Weight;
            set
            {
                var style = FontStyle;
                style.Weight = value;
                FontStyle = style;
            }
        }

        /// <summary>
        /// Gets or sets the font style slant.
        /// </summary>
        public FontSlant FontSlant
        {
            get => FontStyle.Slant;
            set
            {
                var style = FontStyle;
                style.Slant = value;
                FontStyle = style;
            }
        }

        /// <summary>
        /// Gets or sets the underline.
        /// </summary>
        public Underline? Underline
        {
            get => _underline;
            set
            {
                _underline = value;
                // A null value, or a ToValue result of null, sends a fresh empty property value
                // instead; the handle is disposed once the set call returns.
                using var handle = (value.HasValue ? value.Value.ToValue() : null) ?? Interop.PropertyValue.NewPropertyValue();
                DaliProperty.Set(Owner, GetUnderlinePropertyIndex(), handle);
            }
        }

        /// <summary>
        /// Gets or sets the text shadow.
        /// </summary>
        public TextShadow? TextShadow
        {
            get => _textShadow;
            set
            {
                _textShadow = value;
                using var handle = (value.HasValue ? value.Value.ToValue() : null) ?? Interop.PropertyValue.NewPropertyValue();
                DaliProperty.Set(Owner, GetTextDropShadowPropertyIndex(), handle);
            }
        }

        /// <summary>
        /// Gets or sets the outline.
        /// </summary>
        public Outline? Outline
        {
            get => _outline;
            set
            {
                _outline = value;
                using var handle = (value.HasValue ? value.Value.ToValue() : null) ?? Interop.PropertyValue.NewPropertyValue();
                DaliProperty.Set(Owner, GetOutlinePropertyIndex(), handle);
            }
        }

        /// <summary>
        /// Gets or sets the strikethrough.
        /// </summary>
        public Strikethrough? Strikethrough
        {
            get => _strikethrough;
            set
            {
                _strikethrough = value;
                // Same pattern as Underline, but through the explicit extension call with a second
                // argument of false.
                using var handle = (value.HasValue ? PropertyValueHandleExtensions.ToValue(value.Value, false) : null) ?? Interop.PropertyValue.NewPropertyValue();
                DaliProperty.Set(Owner, GetStrikethroughPropertyIndex(), handle);
            }
        }

        /// <summary>
        /// Gets or sets the factor on which the font size is scaled.
        /// </summary>
        public float FontSizeScale
        {
            get => _fontSizeScale;
            set
            {
                // The field is updated before the system scale is turned off, so the restore of
                // the backup inside that setter is overwritten by the write that follows.
                _fontSizeScale = value;
                SystemFontSizeScaleEnabled = false;
                // The system flag is already false here, so the value is written unclamped: with a
                // minimum of 0.5, a scale of 0.2 is sent as 0.2.
                SetFontSizeScaleProperty(value);
            }
        }

        /// <summary>
        /// Gets the adjusted font size scale factor.
        /// </summary>
        public float AdjustedFontSizeScale
        {
            get
            {
                // Read from the native side, so while the system scale is on it reports the
                // clamped system value rather than FontSizeScale.
                DaliProperty.Get(Owner, GetFontSizeScalePropertyIndex(), out float scale);
                return scale;
            }
        }

        /// <summary>
        /// Gets or sets the minimum font size scale factor.
        /// </summary>
        public float MinimumFontSizeScale
        {
            get => _minimumFontSizeScale;
            set
            {
                // Differences smaller than float.Epsilon count as no change; an infinite value
                // compared with itself gives NaN, so re-setting an infinite bound does not return
                // early.
                if (Math.Abs(_minimumFontSizeScale - value) < float.Epsilon)
                {
                    return;
                }

                _minimumFontSizeScale = value;
                // Re-applies the current effective scale so the new bound takes effect; the clamp
                // applies only while the system scale is enabled.
                SetFontSizeScaleProperty(_systemFontSizeScaleEnabled ? UITextManager.SystemFontScale : _fontSizeScale);
            }
        }

        /// <summary>
        /// Gets or sets the maximum font size scale factor.
        /// </summary>
        public float MaximumFontSizeScale
        {
            get => _maximumFontSizeScale;
            set
            {
                if (Math.Abs(_maximumFontSizeScale - value) < float.Epsilon)
                {
                    return;
                }

                _maximumFontSizeScale = value;
                SetFontSizeScaleProperty(_systemFontSizeScaleEnabled ? UITextManager.SystemFontScale : _fontSizeScale);
            }
        }

        /// <summary>
        /// Gets or sets whether the system font size scale is used.
        /// </summary>
        public bool SystemFontSizeScaleEnabled
        {
            get => _systemFontSizeScaleEnabled;
            set
            {
                if (_systemFontSizeScaleEnabled == value)
                {
                    return;
                }

                _systemFontSizeScaleEnabled = value;
                if (_systemFontSizeScaleEnabled)
                {
                    // The flag is already true when the system scale is written, so it is clamped:
                    // a system scale of 2.0 with a maximum of 1.5 sends 1.5.
                    _backupFontSizeScale = FontSizeScale;
                    SetFontSizeScaleProperty(UITextManager.SystemFontScale);
                    UITextManager.SystemFontScaleChangedInternal += OnSystemFontScaleChanged;
                    return;
                }

                // The flag is already false when the backup is written, so the restored user scale
                // is not clamped.
                UITextManager.SystemFontScaleChangedInternal -= OnSystemFontScaleChanged;
                SetFontSizeScaleProperty(_backupFontSizeScale);
            }
        }

        /// <summary>
        /// Gets or sets the text horizontal alignment.
        /// </summary>
        public TextAlignment HorizontalAlignment
        {
            get
            {
                // The native getter yields an alignment name string, while the setter writes the
                // enum's integer value.
                DaliProperty.Get(Owner, GetHorizontalAlignmentPropertyIndex(), out string name);
                return EnumExtensions.HorizontalNameToEnum(name);
            }
            set
            {
                DaliProperty.Set(Owner, GetHorizontalAlignmentPropertyIndex(), (int)value);
            }
        }

        /// <summary>
        /// Gets or sets the text vertical alignment.
        /// </summary>
        public TextAlignment VerticalAlignment
        {
            get
            {
                DaliProperty.Get(Owner, GetVerticalAlignmentPropertyIndex(), out string name);
                return EnumExtensions.VerticalNameToEnum(name);
            }
            set
            {
                DaliProperty.Set(Owner, GetVerticalAlignmentPropertyIndex(), (int)value);
            }
        }

        /// <summary>
        /// Gets or sets whether the text changed event should be blocked.
        /// </summary>
        protected bool ShouldBlockTextChangedEvent { get; set; }

        private FontStyle FontStyle
        {
            get
            {
                // Keeps re-reading the native style on each access while the stored style still
                // equals default.
                if (_fontStyle == default)
                {
                    _fontStyle = GetDefaultFontStyle();
                }
                return _fontStyle;
            }
            set
            {
                _fontStyle = value;
                // The converted property value is disposed after being written to the owner.
                using var handle = value.ToValue();
                DaliProperty.Set(Owner, GetFontStylePropertyIndex(), handle);
                SizeInvalidated();
            }
        }

        /// <summary>
        /// Gets a height of a space character with the current font.
        /// </summary>
        public float GetSpaceHeight()
        {
            // The flag lets subclasses ignore the text changes caused by temporarily swapping the
            // text to a single space.
            ShouldBlockTextChangedEvent = true;
            var backupText = Text;
            // Writes go straight through DaliProperty rather than the Text setter, so the swap and
            // the restore trigger no size invalidation.
            DaliProperty.Set(Owner, GetTextPropertyIndex(), " ");
            var size = Owner.NaturalSize;
            DaliProperty.Set(Owner, GetTextPropertyIndex(), backupText);
            ShouldBlockTextChangedEvent = false;
            return size.Height;
        }

        /// <summary>
        /// Gets a height for a given width.
        /// </summary>
        public float GetHeightForWidth(float width)
        {
            return Interop.Actor.GetHeightForWidth(Handle, width).CheckException();
        }

        /// <summary>
        /// Sets a font variation value for a tag.
        /// </summary>
        public void SetFontVariation(string tag, float value)
        {
            // A property index is registered for the tag and the value is then written to the
            // owner under that index.
            var index = RegisterFontVariationProperty(tag);
            DaliProperty.Set(Owner, index, value);
        }

        /// <summary>
        /// Initializes this implementation with its owner.
        /// </summary>
        public void Initialize(View owner, Action resizeHandler)
        {
            // Owner and callback are stored before OnInitialized, whose setters write through
            // Owner and invoke the callback.
            _owner = owner;
            _resizedHandler = resizeHandler;
            OnInitialized();
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets a padding of the text.
        /// </summary>
        public void SetTextPadding(Thickness thickness)
        {
            using var handle = thickness.ToValue();
            // Padding uses the common view padding key rather than a subclass-supplied index.
            DaliProperty.Set(Owner, DaliPropertyKey.View.PADDING, handle);
            SizeInvalidated();
        }

        /// <summary>
        /// Each subclass supplies the native handle and the property indices of its own native text
        /// type; every accessor above depends on them.
        /// </summary>
        protected abstract nint CreateNativeHandle();

        protected abstract int GetTextPropertyIndex();

        protected abstract int GetFontFamilyPropertyIndex();

        protected abstract int GetTextColorPropertyIndex();

        protected abstract int GetPixelSizePropertyIndex();

        protected abstract int GetMarkupEnabledPropertyIndex();

        protected abstract int GetFontStylePropertyIndex();

        protected abstract int GetUnderlinePropertyIndex();

        protected abstract int GetOutlinePropertyIndex();

        protected abstract int GetStrikethroughPropertyIndex();

        protected abstract int GetTextDropShadowPropertyIndex();

        protected abstract int GetFontSizeScalePropertyIndex();

        protected abstract int GetHorizontalAlignmentPropertyIndex();

        protected abstract int GetVerticalAlignmentPropertyIndex();

        protected abstract int GetEllipsisPropertyIndex();

        protected abstract int GetEllipsisPositionPropertyIndex();

        /// <summary>
        /// Receive the function pointer made from _anchorClickedHandler; both calls are given the
        /// pointer of the same delegate instance.
        /// </summary>
        protected abstract void ConnectAnchorClicked(nint handler);

        protected abstract void DisconnectAnchorClicked(nint handler);

        protected abstract int RegisterFontVariationProperty(string tag);

        /// <summary>
        /// Called when this implementation is initialized.
        /// </summary>
        protected virtual void OnInitialized()
        {
            // Enabling comes first: it applies the system scale under the field bounds 0.01 and
            // infinity, and the next two setters then re-apply it under the configured bounds.
            SystemFontSizeScaleEnabled = UIVariables.Current.SystemFontSizeScaleEnabled;
            MinimumFontSizeScale = UIVariables.Current.MinimumFontSizeScale;
            MaximumFontSizeScale = UIVariables.Current.MaximumFontSizeScale;
        }

        /// <summary>
        /// Notifies that the size of the text is invalidated.
        /// </summary>
        protected void SizeInvalidated()
        {
            _resizedHandler?.Invoke();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }

            if (disposing)
            {
                // The change events are unsubscribed only on an explicit Dispose; the native
                // handle is not touched here.
                if (_systemFontFamilyEnabled)
                {
                    UITextManager.SystemFontFamilyChangedInternal -= OnSystemFontChanged;
                }
                if (_systemFontSizeScaleEnabled)
                {
                    UITextManager.SystemFontScaleChangedInternal -= OnSystemFontScaleChanged;
                }
            }
            _isDisposed = true;
        }

        protected virtual void OnSystemFontChanged(object sender, EventArgs e)
        {
            // Re-applies the latest system family whenever UITextManager reports a change.
            SetFontFamilyProperty(UITextManager.SystemFontFamily);
        }

        protected virtual void OnSystemFontScaleChanged(object sender, EventArgs e)
        {
            // The system flag is true while this handler is subscribed, so the new scale is
            // clamped to the minimum and maximum.
            SetFontSizeScaleProperty(UITextManager.SystemFontScale);
        }

        protected void CheckValidNativeHandle()
        {
            // Only the disposed flag is checked; the handle value itself is not examined.
            if (IsDisposed)
            {
                throw new InvalidOperationException("The target text is disposed.");
            }
        }

        protected virtual void SetTextOverflow(TextOverflow textOverflow)
        {
            // Marquee leaves the ellipsis properties untouched.
            if (textOverflow == TextOverflow.Marquee)
            {
                return;
            }

            // Ellipsis is on for every mode except Clip, and Clip sends position 0 while other
            // modes send their enum value.
            DaliProperty.Set(Owner, GetEllipsisPropertyIndex(), _textOverflow != TextOverflow.Clip);
            DaliProperty.Set(Owner, GetEllipsisPositionPropertyIndex(), _textOverflow == TextOverflow.Clip ? 0 : (int)textOverflow);
        }

        internal void RequestUpdateManually()
        {
            // Reading the text and writing it back makes the native side lay out again and
            // invalidates the size.
            Text = Text;
        }

        private FontStyle GetDefaultFontStyle()
        {
            using var map = Interop.PropertyMap.NewPropertyMap();
            DaliProperty.Get(Owner, GetFontStylePropertyIndex(), map);
            // A key missing from the native style map becomes an empty string before the
            // description lookup.
            var width = map.Find("width")?.ToStr() ?? string.Empty;
            var weight = map.Find("weight")?.ToStr() ?? string.Empty;
            var slant = map.Find("slant")?.ToStr() ?? string.Empty;
            return new FontStyle
            {
                Width = EnumExtensions.GetValueByDescription<FontWidth>(width),
                Weight = EnumExtensions.GetValueByDescription<FontWeight>(weight),
                Slant = EnumExtensions.GetValueByDescription<FontSlant>(slant),
            };
        }

        private void OnAnchorClicked(nint handle, nint href, uint hrefLength)
        {
            // Native calls that arrive after disposal are ignored.
            if (IsDisposed)
            {
                return;
            }

            var args = new AnchorClickedEventArgs
            {
                Href = Marshal.PtrToStringAnsi(href),
            };
            _anchorClicked?.Invoke(this, args);
        }

        private void SetFontFamilyProperty(string value)
        {
            DaliProperty.Set(Owner, GetFontFamilyPropertyIndex(), value);
            SizeInvalidated();
        }

        private void SetFontSizeScaleProperty(float value)
        {
            // While the system scale is on, the value is clamped: with a minimum of 0.8 and
            // maximum of 1.3, a value of 2.0 becomes 1.3 and 0.5 becomes 0.8.
            DaliProperty.Set(Owner, GetFontSizeScalePropertyIndex(), _systemFontSizeScaleEnabled ? Math.Max(_minimumFontSizeScale, Math.Min(_maximumFontSizeScale, value)) : value);
            SizeInvalidated();
        }

        /// <summary>
        /// The Cdecl calling convention tells the marshaller how the native signal will call the
        /// pointer made from this delegate.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void AnchorClickedDelegate(nint handle, nint href, uint hrefLength);
    }
}
