/*
 * Wraps a native text label handle, turning label settings into properties that read and write
 * native properties on Owner, and supplies the label's property indices so the base text class can
 * apply shared text attributes. The native font-size-adjusted signal is bridged to a managed event
 * and is connected only while at least one managed subscriber exists. Line height lives in two
 * managed fields and is written as a pair of native properties, so either setter leaves both
 * consistent. After base initialization, OnInitialized writes alignment and scroll-stop settings
 * plus marquee defaults taken from UIVariables.Current.
 */
using System;
using Tizen.UI.Internal;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Components
{
    public class LabelImpl : TextBaseImpl, ITextFormatting
    {
        /// <summary>
        /// Key in the native TextFit property map whose entry holds the fitted font size.
        /// </summary>
        private static readonly string s_autoFontSizePropertyName = "fontSize";

        /// <summary>
        /// Delegate handed to native code as a function pointer; keeping it in a field keeps it
        /// reachable while native code holds the pointer, and disconnecting with this same instance
        /// passes the pointer that was connected.
        /// </summary>
        private FontSizeAdjustedDelegate? _fontSizeAdjustedHandler;
        /// <summary>
        /// Managed subscriber list; null means there are no subscribers and the native signal is
        /// not connected.
        /// </summary>
        private event EventHandler? _fontSizeAdjusted;
        /// <summary>
        /// Last value written to EnableAutoScroll through SetAutoScrollEnabledProperty; starts
        /// false, so the first write of false is skipped.
        /// </summary>
        private bool _isTextScrolling;
        /// <summary>
        /// The getter returns this cached value, not a value read back from the native TextFit map.
        /// </summary>
        private AutoFontSize _autoFontSize;
        /// <summary>
        /// Starts as a relative factor of 1.0, because IsAbsoluteLineHeight starts false.
        /// </summary>
        private float _lineHeight = 1.0f;
        private bool _isAbsoluteLineHeight;

        public event EventHandler? FontSizeAdjusted
        {
            add
            {
                // Only the first subscriber creates the delegate and connects the native signal;
                // later subscribers just join the managed list.
                if (_fontSizeAdjusted == null)
                {
                    _fontSizeAdjustedHandler = new FontSizeAdjustedDelegate(OnFontSizeAdjusted);
                    ConnectFontSizeAdjusted(System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_fontSizeAdjustedHandler));
                }
                _fontSizeAdjusted += value;
            }
            remove
            {
                _fontSizeAdjusted -= value;
                // The native signal is disconnected only once the last subscriber is gone and a
                // delegate was actually connected, so an extra remove does not disconnect twice.
                if (_fontSizeAdjusted == null && _fontSizeAdjustedHandler != null)
                {
                    DisconnectFontSizeAdjusted(System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_fontSizeAdjustedHandler));
                    _fontSizeAdjustedHandler = null;
                }
            }
        }

        public LabelImpl() : base()
        {
        }

        public bool IsMultiline
        {
            get
            {
                DaliProperty.Get(Owner, DaliPropertyKey.TextLabel.MultiLine, out bool multiLine);
                return multiLine;
            }
            set
            {
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.MultiLine, value);
                // Switching multiline changes the measured size, so layout is told to measure
                // again.
                SizeInvalidated();
            }
        }

        public LineBreakMode LineBreakMode
        {
            get
            {
                DaliProperty.Get(Owner, DaliPropertyKey.TextLabel.LineWrapMode, out int lineWrapMode);
                // The native int is cast straight to the enum, so LineBreakMode's numeric values
                // must match the native wrap-mode values.
                return (LineBreakMode)lineWrapMode;
            }
            set
            {
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.LineWrapMode, (int)value);
            }
        }

        public float AdjustedFontSize
        {
            get
            {
                // Reads the whole TextFit map; a missing fontSize entry gives 0, and a missing
                // fontSizeType counts as "PointSize", so such values are converted with
                // DisplayMetrics.PointToPixel, while any other type string returns the stored
                // number unchanged.
                using var textFitProperty = Interop.PropertyMap.NewPropertyMap();
                DaliProperty.Get(Owner, DaliPropertyKey.TextLabel.TextFit, textFitProperty);
                float fontSize = textFitProperty.Find(s_autoFontSizePropertyName)?.ToFloat() ?? 0f;

                string fontSizeType = textFitProperty.Find("fontSizeType")?.ToStr() ?? "PointSize";
                if (fontSizeType == "PointSize")
                {
                    fontSize = DisplayMetrics.PointToPixel(fontSize);
                }
                return fontSize;
            }
        }

        public AutoFontSize AutoFontSize
        {
            get => _autoFontSize;
            set
            {
                // The managed copy is stored first, then the value is turned into a native
                // property value and an update is requested by hand.
                _autoFontSize = value;
                using var textFitValue = value.ToValue();
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.TextFit, textFitValue);
                RequestUpdateManually();
            }
        }

        public bool IsTextCutout
        {
            get
            {
                DaliProperty.Get(Owner, DaliPropertyKey.TextLabel.Cutout, out bool isCutout);
                return isCutout;
            }
            set
            {
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.Cutout, value);
            }
        }

        public Color AnchorColor
        {
            get
            {
                DaliProperty.Get(Owner, DaliPropertyKey.TextLabel.AnchorColor, out Color color);
                return color;
            }
            set
            {
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.AnchorColor, value);
            }
        }

        public Color AnchorClickedColor
        {
            get
            {
                DaliProperty.Get(Owner, DaliPropertyKey.TextLabel.AnchorClickedColor, out Color color);
                return color;
            }
            set
            {
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.AnchorClickedColor, value);
            }
        }

        public float LineHeight
        {
            get => _lineHeight;
            set
            {
                // Unchanged values skip the native writes and the remeasure done in
                // UpdateLineHeight.
                if (_lineHeight != value)
                {
                    _lineHeight = value;
                    UpdateLineHeight();
                }
            }
        }

        public bool IsAbsoluteLineHeight
        {
            get => _isAbsoluteLineHeight;
            set
            {
                if (_isAbsoluteLineHeight != value)
                {
                    _isAbsoluteLineHeight = value;
                    UpdateLineHeight();
                }
            }
        }

        /// <summary>
        /// Each marquee setter checks the native handle before writing, and the value is passed
        /// through as given.
        /// </summary>
        public void SetMarqueeSpeed(int value)
        {
            CheckValidNativeHandle();
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.AutoScrollSpeed, value);
        }

        public void SetMarqueeLoopCount(int value)
        {
            CheckValidNativeHandle();
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.AutoScrollLoopCount, value);
        }

        public void SetMarqueeLoopDelay(float value)
        {
            CheckValidNativeHandle();
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.AutoScrollLoopDelay, value);
        }

        public void SetMarqueeGap(float value)
        {
            CheckValidNativeHandle();
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.AutoScrollGap, value);
        }

        public int GetLineCount(float width)
        {
            // ThrowExceptionIfExists turns any error left pending by the native call into a
            // managed exception before the count is returned.
            int lineCount = Interop.TextLabel.GetLineCount(Handle, width);
            NDalicPINVOKE.ThrowExceptionIfExists();
            return lineCount;
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Runs after base initialization so these label defaults are written onto the native
            // handle; the marquee defaults go through the public setters, which check the handle.
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.VerticalLineAlignment, 1);
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.AutoScrollStopMode, 1);

            SetMarqueeLoopCount(UIVariables.Current.TextMarqueeLoopCount);
            SetMarqueeGap(UIVariables.Current.TextMarqueeGap);
            SetMarqueeSpeed(UIVariables.Current.TextMarqueeSpeed);
        }

        protected override nint CreateNativeHandle()
        {
            return Interop.TextLabel.New(true);
        }

        /// <summary>
        /// These overrides let the shared text logic in the base class write common attributes to
        /// the label's own native property indices.
        /// </summary>
        protected override int GetTextPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.TEXT;
        }

        protected override int GetFontFamilyPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.FontFamily;
        }

        protected override int GetTextColorPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.TextColor;
        }

        protected override int GetPixelSizePropertyIndex()
        {
            return DaliPropertyKey.TextLabel.PixelSize;
        }

        protected override int GetMarkupEnabledPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.EnableMarkup;
        }

        protected override int GetFontStylePropertyIndex()
        {
            return DaliPropertyKey.TextLabel.FontStyle;
        }

        protected override int GetUnderlinePropertyIndex()
        {
            return DaliPropertyKey.TextLabel.UNDERLINE;
        }

        protected override int GetOutlinePropertyIndex()
        {
            return DaliPropertyKey.TextLabel.OUTLINE;
        }

        protected override int GetStrikethroughPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.Strikethrough;
        }

        protected override int GetTextDropShadowPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.SHADOW;
        }

        protected override int GetFontSizeScalePropertyIndex()
        {
            return DaliPropertyKey.TextLabel.FontSizeScale;
        }

        protected override int GetHorizontalAlignmentPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.HorizontalAlignment;
        }

        protected override int GetVerticalAlignmentPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.VerticalAlignment;
        }

        protected override int GetEllipsisPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.ELLIPSIS;
        }

        protected override int GetEllipsisPositionPropertyIndex()
        {
            return DaliPropertyKey.TextLabel.EllipsisPosition;
        }

        protected override void ConnectAnchorClicked(nint handler)
        {
            // The signal is fetched from Handle on each call; connect and disconnect must receive
            // the same handler pointer to pair up.
            nint signalHandle = Interop.TextLabel.AnchorClickedSignal(Handle);
            NDalicPINVOKE.ThrowExceptionIfExists();
            Interop.TextLabel.TextLabelSignalConnect(signalHandle, handler);
            NDalicPINVOKE.ThrowExceptionIfExists();
        }

        protected override void DisconnectAnchorClicked(nint handler)
        {
            nint signalHandle = Interop.TextLabel.AnchorClickedSignal(Handle);
            NDalicPINVOKE.ThrowExceptionIfExists();
            Interop.TextLabel.TextLabelSignalDisconnect(signalHandle, handler);
            NDalicPINVOKE.ThrowExceptionIfExists();
        }

        protected override void SetTextOverflow(TextOverflow textOverflow)
        {
            // Marquee writes EllipsisMode 1 with ellipsis on at position 0; every other mode
            // writes EllipsisMode 0, turns ellipsis on except for Clip, and uses the enum's int
            // value as position, so Clip gives ellipsis false and position 0.
            if (textOverflow == TextOverflow.Marquee)
            {
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.EllipsisMode, 1);
                DaliProperty.Set(Owner, GetEllipsisPropertyIndex(), true);
                DaliProperty.Set(Owner, GetEllipsisPositionPropertyIndex(), 0);
            }
            else
            {
                DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.EllipsisMode, 0);
                DaliProperty.Set(Owner, GetEllipsisPropertyIndex(), textOverflow != TextOverflow.Clip);
                DaliProperty.Set(Owner, GetEllipsisPositionPropertyIndex(), textOverflow == TextOverflow.Clip ? 0 : (int)textOverflow);
            }
        }

        protected override int RegisterFontVariationProperty(string tag)
        {
            int registeredProperty = Interop.TextLabel.RegisterFontVariationProperty(Handle, tag);
            NDalicPINVOKE.ThrowExceptionIfExists();
            return registeredProperty;
        }

        private void SetAutoScrollEnabledProperty(bool autoScrollEnabled)
        {
            // Writes the native property only when the state actually changes.
            if (_isTextScrolling == autoScrollEnabled)
            {
                return;
            }
            _isTextScrolling = autoScrollEnabled;
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.EnableAutoScroll, autoScrollEnabled);
        }

        private void ConnectFontSizeAdjusted(nint handler)
        {
            // Uses the text-fit changed signal, which is the source of FontSizeAdjusted.
            nint signalHandle = Interop.TextLabel.TextFitChangedSignal(Handle);
            NDalicPINVOKE.ThrowExceptionIfExists();
            Interop.TextLabel.TextLabelSignalConnect(signalHandle, handler);
            NDalicPINVOKE.ThrowExceptionIfExists();
        }

        private void DisconnectFontSizeAdjusted(nint handler)
        {
            nint signalHandle = Interop.TextLabel.TextFitChangedSignal(Handle);
            NDalicPINVOKE.ThrowExceptionIfExists();
            Interop.TextLabel.TextLabelSignalDisconnect(signalHandle, handler);
            NDalicPINVOKE.ThrowExceptionIfExists();
        }

        private void OnFontSizeAdjusted(IntPtr handle)
        {
            // A native callback can still arrive after disposal, so it is dropped then; the native
            // handle argument is ignored and the sender is always this label.
            if (IsDisposed)
            {
                return;
            }
            _fontSizeAdjusted?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateLineHeight()
        {
            // Each mode first resets the other mode's property so nothing is left over from
            // before: relative mode writes MinLineSize 0 then RelativeLineHeight, absolute mode
            // writes RelativeLineHeight 1 then MinLineSize. For example, LineHeight 24 in absolute
            // mode gives factor 1 and minimum 24; switching to relative then gives minimum 0 and
            // factor 24, so LineHeight usually needs changing along with the mode.
            if (!_isAbsoluteLineHeight)
            {
                SetMinLineSize(0.0f);
                SetRelativeLineHeight(_lineHeight);
            }
            else
            {
                SetRelativeLineHeight(1.0f);
                SetMinLineSize(_lineHeight);
            }
            // Either mode changes line spacing and therefore the measured size, so layout is told
            // to measure again.
            SizeInvalidated();
        }

        private void SetMinLineSize(float value)
        {
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.MinLineSize, value);
        }

        private void SetRelativeLineHeight(float value)
        {
            DaliProperty.Set(Owner, DaliPropertyKey.TextLabel.RelativeLineHeight, value);
        }

        /// <summary>
        /// Cdecl makes the marshalled function pointer match the calling convention native code
        /// uses to invoke it.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private delegate void FontSizeAdjustedDelegate(IntPtr handle);
    }
}
