/*
 * Wraps a native text label so that its text, font, alignment, wrapping, overflow, line height and
 * decorations are read and written as native properties through Get and Set. Setters that can
 * change the text's size call SendMeasureInvalidatedIfNeed, which signals the layout only after
 * Measure has run and only when a desired dimension is not explicitly set. The invalidation
 * callback then clears the measured flag and the cached size. The two public events connect their
 * native signals only while they have subscribers, and native callbacks reach them through the
 * ILabelSignalHandler methods. System font scaling is tied to a SystemFontSizeManager binding,
 * which is undone on disposal.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.Interop;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;
using TextLabelProperty = Tizen.UI.Internal.DaliPropertyKey.TextLabel;
using ViewProperty = Tizen.UI.Internal.DaliPropertyKey.View;

namespace Tizen.UI
{
    /// <summary>
    /// The actor used to display text.
    /// </summary>
    public class TextView : View, IText, ITextPadding, ITextAlignment, ITextFormatting, IFontSizeScale, ILabelSignalHandler
    {
        /// <summary>
        /// Set by Measure and cleared by OnMeasureInvalidatedOverride. SendMeasureInvalidatedIfNeed
        /// sends nothing while this is false, so property changes made before the first measure
        /// raise no invalidation.
        /// </summary>
        private bool _measured = false;
        /// <summary>
        /// Last measured size, kept only when the text fitted without being cut. The default value
        /// means there is no cache, and Measure treats it as a miss.
        /// </summary>
        private Size _measureCache;
        /// <summary>
        /// Kept on the managed side because the getter returns this field. UpdateLineHeight turns
        /// it, together with _lineHeight, into two native properties.
        /// </summary>
        private bool _isAbsoluteLineHeight = false;
        /// <summary>
        /// In relative mode this is a multiplier, so 1 means normal line height. In absolute mode
        /// it is a height in pixels, which UpdateLineHeight converts to points.
        /// </summary>
        private float _lineHeight = 1;
        /// <summary>
        /// Kept on the managed side because the native label stores overflow as three separate
        /// ellipsis properties, and the getter does not rebuild the value from them.
        /// </summary>
        private TextOverflow _textOverflow;
        /// <summary>
        /// Starts false so that the constructor's assignment of true passes the setter's equality
        /// check and binds this view.
        /// </summary>
        private bool _systemFontScaleEnabled = false;

        /// <summary>
        /// Use this constructor to create a TextView with the default settings.
        /// The system font scale is enabled.
        /// </summary>
        public TextView()
            : base(TextLabel.New(true).CheckException(), true)
        {
            // Because the field starts false, this assignment runs SystemFontSizeManager.Bind for
            // every new TextView.
            SystemFontScaleEnabled = true;
        }

        private event EventHandler _fontSizeAdjusted;

        /// <summary>
        /// Event that is emitted when the size of font is changed.
        /// </summary>
        public event EventHandler FontSizeAdjusted
        {
            add
            {
                // Only the first subscriber connects the native signal for this handle. Later
                // subscribers only join the delegate, so the signal is connected once per view.
                if (_fontSizeAdjusted == null)
                {
                    StaticTextFitChangedSignal.Connect(this.Handle);
                }

                _fontSizeAdjusted += value;
            }
            remove
            {
                _fontSizeAdjusted -= value;

                // The native signal is disconnected once the last handler has been removed, so no
                // callbacks arrive for a view with no listeners.
                if (_fontSizeAdjusted == null)
                {
                    StaticTextFitChangedSignal.Disconnect(this.Handle);
                }
            }
        }

        private event EventHandler<AnchorClickedEventArgs> _anchorClicked;

        /// <summary>
        /// Event that is emitted when anchor is clicked.
        /// </summary>
        public event EventHandler<AnchorClickedEventArgs> AnchorClicked
        {
            add
            {
                if (_anchorClicked == null)
                {
                    StaticTextLabelAnchorClickedSignal.Connect(this.Handle);
                }

                _anchorClicked += value;
            }
            remove
            {
                _anchorClicked -= value;

                if (_anchorClicked == null)
                {
                    StaticTextLabelAnchorClickedSignal.Disconnect(this.Handle);
                }
            }
        }

        /// <summary>
        /// Reached through ILabelSignalHandler.OnTextFitChangedSignal. The native argument is not
        /// passed on; subscribers receive EventArgs.Empty.
        /// </summary>
        private void OnTextFitChanged(IntPtr arg)
        {
            _fontSizeAdjusted?.Invoke(this, EventArgs.Empty);
        }

        private void OnAnchorClicked(IntPtr view, IntPtr href, uint hrefLength)
        {
            // The href pointer is read as a null-terminated ANSI string.
            string linkHref = Marshal.PtrToStringAnsi(href);

            _anchorClicked?.Invoke(this, new AnchorClickedEventArgs() { Href = linkHref });
        }

        /// <summary>
        /// Specifies the text to be rendered.
        /// </summary>
        public string Text
        {
            get
            {
                this.Get(TextLabelProperty.TEXT, out string ret);
                return ret;
            }
            set
            {
                // A null value is written as an empty string, so the native property always
                // receives a string.
                this.Set(TextLabelProperty.TEXT, value ?? "");

                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// This indicates the color of the text.
        /// </summary>
        public Color TextColor
        {
            get
            {
                Color color;
                this.Get(TextLabelProperty.TextColor, out color);
                return color;
            }
            set
            {
                this.Set(TextLabelProperty.TextColor, value);

                // A token notification is created only when a token handler is attached, so the
                // event-args object is not built otherwise.
                if (HasTokenHandler)
                {
                    SendTokenPropertyChanged(ColorTokenPropertyChangedEventArgs.Create(this, TokenPropertyNames.TextColor, value));
                }
            }
        }

        /// <summary>
        /// Specifies the text's font size in pixels.
        /// </summary>
        public float FontSize
        {
            get
            {
                float pointSize;
                // Reads the PixelSize property, so the returned value is in pixels.
                this.Get(TextLabelProperty.PixelSize, out pointSize);
                return pointSize;
            }
            set
            {
                this.Set(TextLabelProperty.PixelSize, value);
                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// The scaled font size. This provides the actual size of font.
        /// </summary>
        public float ScaledFontSize => FontSize * ((IFontSizeScale)this).FontSizeScale;

        /// <summary>
        /// Indicates whether the font size will be adjusted by the system font size.
        /// </summary>
        public bool SystemFontScaleEnabled
        {
            get => _systemFontScaleEnabled;
            set
            {
                // This guard keeps Bind and Unbind from running twice for the same state.
                if (_systemFontScaleEnabled == value)
                {
                    return;
                }

                _systemFontScaleEnabled = value;
                if (value)
                {
                    SystemFontSizeManager.Bind(this);
                }
                else
                {
                    SystemFontSizeManager.Unbind(this);
                }
            }
        }

        /// <summary>
        /// Explicit interface member backed by the native FontSizeScale property. ScaledFontSize
        /// multiplies FontSize by it: a FontSize of 20 with a scale of 1.5 gives 30, which Measure
        /// then uses in its estimates.
        /// </summary>
        float IFontSizeScale.FontSizeScale
        {
            get
            {
                this.Get(TextLabelProperty.FontSizeScale, out float pointSize);
                return pointSize;
            }
            set
            {
                this.Set(TextLabelProperty.FontSizeScale, value);
                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// Specifies how each line is horizontally aligned within the textView.
        /// </summary>
        public TextAlignment HorizontalAlignment
        {
            get
            {
                // The native label returns the alignment as a name string, which is mapped back to
                // the enum. The setter writes the enum as an int instead.
                this.Get(TextLabelProperty.HorizontalAlignment, out string nameString);
                return EnumExtensions.HorizontalNameToEnum(nameString);
            }
            set
            {
                this.Set(TextLabelProperty.HorizontalAlignment, (int)value);
            }
        }

        /// <summary>
        /// Specifies how the text and each of its lines are vertically aligned within the textView.
        /// </summary>
        public TextAlignment VerticalAlignment
        {
            get
            {
                this.Get(TextLabelProperty.VerticalAlignment, out string nameString);
                return EnumExtensions.VerticalNameToEnum(nameString);
            }
            set
            {
                // The same value goes to both the block's vertical alignment and the per-line
                // vertical alignment, so the two settings stay in step.
                this.Set(TextLabelProperty.VerticalAlignment, (int)value);
                this.Set(TextLabelProperty.VerticalLineAlignment, (int)value);
            }
        }

        /// <summary>
        /// Indicates how to break lines.
        /// </summary>
        public LineBreakMode LineBreakMode
        {
            get
            {
                this.Get(TextLabelProperty.LineWrapMode, out int mode);
                return (LineBreakMode)mode;
            }
            set
            {
                // Stored as the enum's int value, and the getter casts the int back, so both
                // directions depend on LineBreakMode matching the native values.
                this.Set(TextLabelProperty.LineWrapMode, (int)value);
                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// The default font family from style.
        /// </summary>
        public string FontFamily
        {
            get
            {
                this.Get(TextLabelProperty.FontFamily, out string font);
                return font;
            }
            set
            {
                this.Set(TextLabelProperty.FontFamily, value);
                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// Specifies how the overflowed text content will be elided or scrolled.
        /// </summary>
        public TextOverflow TextOverflow
        {
            get
            {
                return _textOverflow;
            }
            set
            {
                // An unchanged value returns early, so the three native properties are not
                // rewritten and no measure invalidation is sent.
                if (_textOverflow == value)
                {
                    return;
                }
                _textOverflow = value;

                // Marquee uses ellipsis mode 1, ellipsis on and position 0.
                if (_textOverflow == TextOverflow.Marquee)
                {
                    this.Set(TextLabelProperty.EllipsisMode, 1);
                    this.Set(TextLabelProperty.ELLIPSIS, true);
                    this.Set(TextLabelProperty.EllipsisPosition, 0);
                }
                else
                {
                    this.Set(TextLabelProperty.EllipsisMode, 0);
                    // Any other mode uses ellipsis mode 0. Clip turns ellipsis off, while every
                    // other mode turns it on.
                    this.Set(TextLabelProperty.ELLIPSIS, _textOverflow != TextOverflow.Clip);
                    // Clip has no position of its own, so it writes EndEllipsis's value. Other
                    // modes write their own enum value. For example, Clip gives ELLIPSIS false
                    // with position (int)TextOverflow.EndEllipsis.
                    this.Set(TextLabelProperty.EllipsisPosition, (int)(_textOverflow == TextOverflow.Clip ? TextOverflow.EndEllipsis : value));
                }

                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// This flag allows to specify whether the text can span multiple lines of text or not.
        /// </summary>
        public bool IsMultiline
        {
            get
            {
                this.Get(TextLabelProperty.MultiLine, out bool ret);
                return ret;
            }
            set
            {
                this.Set(TextLabelProperty.MultiLine, value);
                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// Enables/Disables the Markup Processing.
        /// Markup Processing is used to provide intra-paragraph styling for text based on a variant of XML.
        /// </summary>
        public bool IsMarkupEnabled
        {
            get
            {
                this.Get(TextLabelProperty.EnableMarkup, out bool ret);
                return ret;
            }
            set
            {
                this.Set(TextLabelProperty.EnableMarkup, value);
                SendMeasureInvalidatedIfNeed();
            }
        }

        /// <summary>
        /// Specifies if LineHeight is an absolute height instead of a relative one.
        /// </summary>
        public bool IsAbsoluteLineHeight
        {
            get
            {
                return _isAbsoluteLineHeight;
            }
            set
            {
                // Native properties are rewritten only when the flag actually changes.
                if (_isAbsoluteLineHeight != value)
                {
                    _isAbsoluteLineHeight = value;

                    UpdateLineHeight();
                }
            }
        }

        /// <summary>
        /// The default font line height.
        /// </summary>
        public float LineHeight
        {
            get
            {
                return _lineHeight;
            }
            set
            {
                // An unchanged value skips UpdateLineHeight and the measure invalidation it sends.
                if (_lineHeight != value)
                {
                    _lineHeight = value;

                    UpdateLineHeight();
                }
            }
        }

        /// <summary>
        /// Read from the native label; IsTextScrolling reports this value.
        /// </summary>
        private bool EnableAutoScroll
        {
            get
            {
                this.Get(TextLabelProperty.EnableAutoScroll, out bool autoScroll);
                return autoScroll;
            }
            set
            {
                this.Set(TextLabelProperty.EnableAutoScroll, value);
            }
        }

        /// <summary>
        /// The auto-scroll settings below are write-only and private. They are reached only through
        /// StartTextScroll, StopTextScroll and SetMarqueeConfig.
        /// </summary>
        private float AutoScrollGap
        {
            set
            {
                this.Set(TextLabelProperty.AutoScrollGap, value);
            }
        }

        private int AutoScrollSpeed
        {
            set
            {
                this.Set(TextLabelProperty.AutoScrollSpeed, value);
            }
        }

        private int AutoScrollLoopCount
        {
            set
            {
                this.Set(TextLabelProperty.AutoScrollLoopCount, value);
            }
        }

        private float AutoScrollLoopDelay
        {
            set
            {
                this.Set(TextLabelProperty.AutoScrollLoopDelay, value);
            }
        }

        private TextAutoScrollStopMode AutoScrollStopMode
        {
            set
            {
                this.Set(TextLabelProperty.AutoScrollStopMode, (int)value);
            }
        }

        /// <summary>
        /// Determine if the text is scrolling.
        /// </summary>
        public bool IsTextScrolling => EnableAutoScroll;

        /// <summary>
        /// Total number of lines that are currently rendered
        /// </summary>
        public int LineCount
        {
            get
            {
                this.Get(TextLabelProperty.LineCount, out int result);
                return result;
            }
        }

        /// <summary>
        /// The auto adjusted font size is the font size applied by fitting the text inside the bounding box.
        /// </summary>
        /// <remarks>
        /// A size given in points is converted to pixels.
        /// </remarks>
        /// <seealso cref="TextView.FontSize" />
        public float AutoAdjustedFontSize
        {
            get
            {
                using PropertyMapHandle propertyMap = Interop.PropertyMap.NewPropertyMap();
                // Fills the map from the same TextFit property that SetAutoSize writes.
                this.Get(TextLabelProperty.TextFit, propertyMap);
                // A missing key falls back to a size of 0 and to the type "PointSize".
                float fontSize = propertyMap.Find("fontSize")?.ToFloat() ?? 0;
                string fontSizeType = propertyMap.Find("fontSizeType")?.ToStr() ?? "PointSize";
                if (fontSizeType == "PointSize")
                {
                    // Only sizes given in points are converted, so a size already in pixels passes
                    // through unchanged.
                    fontSize = DisplayMetrics.PointToPixel(fontSize);
                }

                // Truncated to a whole number but returned as a float. For example, 12.7 pixels
                // becomes 12.
                return (int)fontSize;
            }
        }

        /// <summary>
        /// This indicates whether the text cut-out is enabled or not.
        /// </summary>
        public bool IsTextCutout
        {
            get
            {
                this.Get(TextLabelProperty.Cutout, out bool ret);
                return ret;
            }
            set
            {
                this.Set(TextLabelProperty.Cutout, value);
            }
        }

        /// <summary>
        /// Sets the text padding.
        /// </summary>
        public void SetTextPadding(Thickness thickness)
        {
            // The padding is written to the view's PADDING property, and the temporary value is
            // disposed after the Set.
            using var propertyValue = thickness.ToValue();

            this.Set(ViewProperty.PADDING, propertyValue);
            SendMeasureInvalidatedIfNeed();
        }

        /// <inheritdoc/>
        public override Size Measure(float availableWidth, float availableHeight)
        {
            // A cached size is reused when it fits in the space offered. With a cache of 100x20
            // and available space of 150x40, the cache is returned; with an available width of 80
            // it is recomputed.
            if (_measureCache != default && _measureCache.Width <= availableWidth &&
                                                  _measureCache.Height <= availableHeight)
            {
                return _measureCache;
            }

            bool shouldCache = true;
            Size size;

            Size naturalSize = NaturalSize;
            // When the native natural width is zero but there is text, the width is estimated as
            // one scaled font size per character. Five characters at a scaled size of 30 give 150.
            if (naturalSize.Width == 0f)
            {
                if (Text?.Length > 0)
                {
                    naturalSize.Width = ScaledFontSize * Text.Length;
                }
            }

            float desiredWidth;
            // An explicit desired width wins even if it exceeds the available width.
            if (DesiredWidth.IsExplicitSet())
            {
                desiredWidth = DesiredWidth;
            }
            else
            {
                // Otherwise the natural width is clamped to the available width: 150 natural in
                // 120 available gives 120.
                desiredWidth = Math.Min(availableWidth, naturalSize.Width);
            }

            // The native layout computes the height for the chosen width.
            size = new Size(desiredWidth, GetHeightForWidth(desiredWidth));
            if (size.Height == 0f)
            {
                // A zero height falls back to one line of 1.2 times the scaled font size, rounded.
                // A scaled size of 30 gives 36.
                size.Height = MathF.Round(ScaledFontSize * 1.2f);
            }

            float desiredHeight;
            if (DesiredHeight.IsExplicitSet())
            {
                desiredHeight = DesiredHeight;
            }
            else
            {
                // Without an explicit height, the computed height is clamped to the available
                // height.
                desiredHeight = Math.Min(size.Height, availableHeight);
            }

            // If either dimension was cut below what the text needs, the result is not cached,
            // because a larger space could produce a different size.
            if (desiredWidth < naturalSize.Width ||
                desiredHeight < size.Height)
            {
                shouldCache = false;
            }

            // Set after the comparison above, so that the comparison sees the full text height
            // rather than the clamped one.
            size.Height = desiredHeight;
            _measured = true;
            // _measured is set even when the result is not cached, so later property changes still
            // send invalidations.
            _measureCache = shouldCache ? size : default;

            return size;
        }

        /// <summary>
        /// Sets the text shadow.
        /// </summary>
        public void SetTextShadow(TextShadow shadow)
        {
            // The converted value is disposed once the native property has been set.
            using var propertyValue = shadow.ToValue();
            this.Set(TextLabelProperty.SHADOW, propertyValue);
        }

        /// <summary>
        /// Clears the text shadow.
        /// </summary>
        public void ClearTextShadow()
        {
            using PropertyValueHandle propertyValue = PropertyValue.NewPropertyValue();
            // Writing an empty property value clears the shadow.
            this.Set(TextLabelProperty.SHADOW, propertyValue);
        }

        /// <summary>
        /// Sets the text underline.
        /// </summary>
        public void SetUnderline(Underline underline)
        {
            using var propertyValue = underline.ToValue();
            this.Set(TextLabelProperty.UNDERLINE, propertyValue);
        }

        /// <summary>
        /// Clears the text underline.
        /// </summary>
        public void ClearUnderline()
        {
            using PropertyValueHandle propertyValue = PropertyValue.NewPropertyValue();
            // Writing an empty property value clears the underline.
            this.Set(TextLabelProperty.UNDERLINE, propertyValue);
        }

        /// <summary>
        /// Sets the text Outline.
        /// </summary>
        public void SetOutline(Outline outline)
        {
            using var propertyValue = outline.ToValue();
            this.Set(TextLabelProperty.OUTLINE, propertyValue);
        }

        /// <summary>
        /// Clears the text Outline.
        /// </summary>
        public void ClearOutline()
        {
            using PropertyValueHandle propertyValue = PropertyValue.NewPropertyValue();
            // Writing an empty property value clears the outline.
            this.Set(TextLabelProperty.OUTLINE, propertyValue);
        }

        /// <summary>
        /// Sets the text auto-size.
        /// </summary>
        public void SetAutoSize(AutoFontSize size)
        {
            using var propertyValue = size.ToValue();
            // AutoAdjustedFontSize reads this same TextFit property back.
            this.Set(TextLabelProperty.TextFit, propertyValue);
        }

        /// <summary>
        /// Starts the text auto scrolling.
        /// </summary>
        public void StartTextScroll(int loopCount = 2, int speed = 80, float gap = 50, float delay = 0)
        {
            // Scrolling is enabled first, and then the loop count, speed, gap and delay are
            // written.
            EnableAutoScroll = true;
            AutoScrollLoopCount = loopCount;
            AutoScrollSpeed = speed;
            AutoScrollGap = gap;
            AutoScrollLoopDelay = delay;
        }

        /// <summary>
        /// Stops the text auto scrolling.
        /// </summary>
        public void StopTextScroll(bool immediate = true)
        {
            // The stop mode is written before scrolling is disabled, so it is already in place
            // when scrolling stops.
            AutoScrollStopMode = immediate ? TextAutoScrollStopMode.Immediate : TextAutoScrollStopMode.Finish;
            EnableAutoScroll = false;
        }

        /// <summary>
        /// Sets the marquee scrolling configs.
        /// </summary>
        public void SetMarqueeConfig(int loopCount = 2, int speed = 80, float gap = 50, float delay = 0)
        {
            // Same settings as StartTextScroll, but scrolling is not enabled, so this can
            // configure the marquee without starting it.
            AutoScrollLoopCount = loopCount;
            AutoScrollSpeed = speed;
            AutoScrollGap = gap;
            AutoScrollLoopDelay = delay;
        }

        /// <summary>
        /// Gets the height of text with given width.
        /// </summary>
        public float GetHeightForWidth(float width)
        {
            // Measure uses this for its height. CheckException surfaces any native error.
            return Actor.GetHeightForWidth(this.Handle, width).CheckException();
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            // Deletes the native label when the handle is released.
            TextLabel.DeleteTextLabel(handle);
        }

        protected override void Dispose(bool disposing)
        {
            // A second Dispose call returns at once, so Unbind is not repeated.
            if (IsDisposed)
            {
                return;
            }

            if (disposing)
            {
                // The binding is undone only on an explicit dispose, and only when scaling is
                // still enabled.
                if (SystemFontScaleEnabled)
                {
                    SystemFontSizeManager.Unbind(this);
                }
            }

            base.Dispose(disposing);
        }

        protected void SendMeasureInvalidatedIfNeed()
        {
            if (_measured)
            {
                // When both desired dimensions are explicit, content changes cannot change the
                // view's size, so no invalidation is sent.
                if (!DesiredWidth.IsExplicitSet() ||
                    !DesiredHeight.IsExplicitSet())
                {
                    SendMeasureInvalidated();
                }
            }
        }

        protected override void OnMeasureInvalidatedOverride()
        {
            // The measured flag and the cache are cleared after the base handling, so the next
            // Measure computes afresh.
            base.OnMeasureInvalidatedOverride();
            _measured = false;
            _measureCache = default;
        }

        /// <summary>
        /// Routes the native text-fit callback to FontSizeAdjusted.
        /// </summary>
        void ILabelSignalHandler.OnTextFitChangedSignal(IntPtr arg)
        {
            OnTextFitChanged(arg);
        }

        /// <summary>
        /// Routes the native anchor callback to AnchorClicked.
        /// </summary>
        void ILabelSignalHandler.OnAnchorClickedSignal(IntPtr view, IntPtr href, uint hrefLength)
        {
            OnAnchorClicked(view, href, hrefLength);
        }

        private void UpdateLineHeight()
        {
            // Absolute mode fixes the relative height at 1 and sets the minimum line size,
            // converted from pixels to points. Relative mode zeroes the minimum and uses the value
            // as the multiplier. Each branch resets the other mode's property so that the two do
            // not combine.
            if (_isAbsoluteLineHeight)
            {
                this.Set(TextLabelProperty.RelativeLineHeight, 1f);
                this.Set(TextLabelProperty.MinLineSize, DisplayMetrics.ToPoint(_lineHeight));
            }
            else
            {
                this.Set(TextLabelProperty.MinLineSize, 0.0f);
                this.Set(TextLabelProperty.RelativeLineHeight, _lineHeight);
            }

            SendMeasureInvalidatedIfNeed();
        }
    }
}
