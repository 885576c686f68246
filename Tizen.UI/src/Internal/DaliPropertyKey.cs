/*
 * Holds, as integer constants, the property indices that DaliProperty.Get and Set take, such as
 * View.PADDING written by ImageView.SetImagePadding and ImageView.IMAGE, which receives the image
 * visual map. Actor-side groups are nested per control kind. The text groups reuse one offset per
 * key, so a key shared by TextLabel, TextField and TextEditor differs only by its thousand base.
 * The visual-map groups hold keys written into a visual's property map, not onto an actor. Because
 * the values are C# constants, they are copied into each caller at build time, and a changed value
 * must stay inside its group's range.
 */
namespace Tizen.UI.Internal
{
    /// <summary>
    /// Renderer property indices, by group. The renderer stand-in (stubs/renderer) uses the same indices.
    /// </summary>
    /// <remarks>
    /// Actor properties: <see cref="View"/> 0..57; text controls add their own keys on top of the view's,
    /// TextLabel at 1000, TextField at 2000 and TextEditor at 3000 plus one shared offset per key
    /// (shared style keys 0..17, label keys 20..33, input keys 40..69); ImageView.IMAGE is 4000.
    /// Renderer keys follow Renderer.PropertyKey's order (DepthIndex 0, FaceCullingMode 1, BlendMode 2, ...).
    /// Visual-map keys share one map, so each group has its own range: Visual 10000, ColorVisual 11000
    /// (its MixColor is Visual.MixColor), ImageVisualProperty 12000, GradientVisualProperty 13000,
    /// TextVisual 14000, HiddenInputProperty 15000.
    /// </remarks>
    public static class DaliPropertyKey
    {
        /// <summary>Properties of every view (actor and control).</summary>
        public static class View
        {
            /// <summary>
            /// Starts the actor range 0..57. A new view key must stay below TextLabel's base of
            /// 1000, since a text control carries both the view keys and its own on one object.
            /// </summary>
            public const int NAME = 0;
            public const int POSITION = 1;
            public const int PositionX = 2;
            public const int PositionY = 3;
            public const int SIZE = 4;
            public const int SizeWidth = 5;
            public const int SizeHeight = 6;
            public const int SCALE = 7;
            public const int ScaleX = 8;
            public const int ScaleY = 9;
            public const int ParentOriginX = 10;
            public const int ParentOriginY = 11;
            public const int AnchorPointX = 12;
            public const int AnchorPointY = 13;
            public const int PositionUsesAnchorPoint = 14;
            public const int WorldPosition = 15;
            public const int WorldScale = 16;
            public const int ScreenPosition = 17;
            public const int COLOR = 18;
            public const int OPACITY = 19;
            public const int VISIBLE = 20;
            public const int SENSITIVE = 21;
            public const int UserInteractionEnabled = 22;
            public const int LeaveRequired = 23;
            public const int AllowOnlyOwnTouch = 24;
            public const int CaptureAllTouchAfterStart = 25;
            public const int WidthResizePolicy = 26;
            public const int HeightResizePolicy = 27;
            public const int SizeModeFactor = 28;
            public const int WidthForHeight = 29;
            /// <summary>
            /// Written by ImageView.SetImagePadding from a Thickness converted with ToValue. That
            /// method then invalidates the measure only if the view was measured and a side is not
            /// set explicitly.
            /// </summary>
            public const int PADDING = 30;
            public const int ClippingMode = 31;
            public const int LayoutDirection = 32;
            public const int InheritLayoutDirection = 33;
            public const int BACKGROUND = 34;
            public const int SHADOW = 35;
            public const int InnerShadow = 36;
            public const int CornerRadius = 37;
            public const int CornerRadiusPolicy = 38;
            public const int BorderlineColor = 39;
            public const int BorderlineWidth = 40;
            public const int BorderlineOffset = 41;
            public const int OffscreenRendering = 42;
            /// <summary>
            /// The four focus neighbours take consecutive indices 43 to 46, in up, down, left,
            /// right order.
            /// </summary>
            public const int UpFocusableViewId = 43;
            public const int DownFocusableViewId = 44;
            public const int LeftFocusableViewId = 45;
            public const int RightFocusableViewId = 46;
            public const int AutomationId = 47;
            /// <summary>
            /// The accessibility keys run 48 to 57, which closes the view range.
            /// </summary>
            public const int AccessibilityName = 48;
            public const int AccessibilityDescription = 49;
            public const int AccessibilityRole = 50;
            public const int AccessibilityStates = 51;
            public const int AccessibilityValue = 52;
            public const int AccessibilityHidden = 53;
            public const int AccessibilityHighlightable = 54;
            public const int AccessibilityScrollable = 55;
            public const int AccessibilityIsModal = 56;
            /// <summary>
            /// This is the highest actor index. The lowest text key, 1000, sits well above it, so
            /// view and text keys on one object cannot collide.
            /// </summary>
            public const int AccessibilityAttributes = 57;
        }

        /// <summary>Properties of a text label (TextView).</summary>
        public static class TextLabel
        {
            /// <summary>
            /// Offset 0 of the shared style block 0..17. TextField.TEXT and TextEditor.TEXT carry
            /// the same offset on the bases 2000 and 3000.
            /// </summary>
            public const int TEXT = 1000;
            public const int TextColor = 1001;
            public const int FontFamily = 1002;
            public const int FontStyle = 1003;
            public const int PixelSize = 1004;
            public const int HorizontalAlignment = 1005;
            public const int VerticalAlignment = 1006;
            public const int EnableMarkup = 1007;
            public const int ELLIPSIS = 1008;
            public const int EllipsisPosition = 1009;
            public const int UNDERLINE = 1010;
            public const int SHADOW = 1011;
            public const int OUTLINE = 1012;
            public const int Strikethrough = 1013;
            public const int FontSizeScale = 1014;
            public const int MinLineSize = 1015;
            public const int RelativeLineHeight = 1016;
            /// <summary>
            /// Offset 17 is the last shared style key. Offsets 18 and 19 are left unused, and the
            /// label-only block starts at offset 20 with MultiLine.
            /// </summary>
            public const int LineCount = 1017;
            /// <summary>
            /// Offset 20 has no counterpart in either input group, so 2020 and 3020 are unused.
            /// </summary>
            public const int MultiLine = 1020;
            public const int LineWrapMode = 1021;
            public const int VerticalLineAlignment = 1022;
            public const int TextFit = 1023;
            public const int EnableAutoScroll = 1024;
            public const int AutoScrollGap = 1025;
            public const int AutoScrollLoopCount = 1026;
            public const int AutoScrollLoopDelay = 1027;
            public const int AutoScrollSpeed = 1028;
            public const int AutoScrollStopMode = 1029;
            public const int EllipsisMode = 1030;
            public const int Cutout = 1031;
            public const int AnchorColor = 1032;
            /// <summary>
            /// Offset 33 closes the label block 20..33. Of that block, only LineWrapMode (offset
            /// 21) reappears, in TextEditor.
            /// </summary>
            public const int AnchorClickedColor = 1033;
        }

        /// <summary>Properties of a single-line text input.</summary>
        public static class TextField
        {
            /// <summary>
            /// TextField repeats only the shared offsets 0..14. MinLineSize, RelativeLineHeight and
            /// LineCount (15..17) exist for the label and editor but not here.
            /// </summary>
            public const int TEXT = 2000;
            public const int TextColor = 2001;
            public const int FontFamily = 2002;
            public const int FontStyle = 2003;
            public const int PixelSize = 2004;
            public const int HorizontalAlignment = 2005;
            public const int VerticalAlignment = 2006;
            public const int EnableMarkup = 2007;
            public const int ELLIPSIS = 2008;
            public const int EllipsisPosition = 2009;
            public const int UNDERLINE = 2010;
            public const int SHADOW = 2011;
            public const int OUTLINE = 2012;
            public const int Strikethrough = 2013;
            public const int FontSizeScale = 2014;
            /// <summary>
            /// Offset 40 opens the input block 40..69. For example, 2000 + 40 = 2040 here and 3000
            /// + 40 = 3040 in TextEditor.
            /// </summary>
            public const int PlaceholderText = 2040;
            public const int PlaceholderTextColor = 2041;
            /// <summary>
            /// Offset 42 has no TextEditor counterpart, so 3042 is unused. The same holds for
            /// HiddenInputSettings at offset 50.
            /// </summary>
            public const int PlaceholderTextFocused = 2042;
            public const int MaxLength = 2043;
            /// <summary>
            /// Takes a map keyed by the InputFilterType values AcceptedCharacters (0) and
            /// ExcludedCharacters (1).
            /// </summary>
            public const int InputFilter = 2044;
            public const int InputColor = 2045;
            public const int InputFontFamily = 2046;
            public const int InputFontStyle = 2047;
            public const int InputPointSize = 2048;
            public const int InputMethodSettings = 2049;
            /// <summary>
            /// Its value is a map keyed by HiddenInputProperty (15000..15003), not by this group's
            /// actor indices.
            /// </summary>
            public const int HiddenInputSettings = 2050;
            public const int PrimaryCursorColor = 2051;
            public const int SecondaryCursorColor = 2052;
            public const int PrimaryCursorPosition = 2053;
            public const int CursorWidth = 2054;
            public const int EnableCursorBlink = 2055;
            public const int CursorBlinkInterval = 2056;
            public const int CursorBlinkDuration = 2057;
            /// <summary>
            /// InputView.IsReadOnly stores the inverse of this kind of flag, so a read-only field
            /// holds false here.
            /// </summary>
            public const int EnableEditing = 2058;
            public const int EnableSelection = 2059;
            public const int EnableGrabHandle = 2060;
            public const int EnableGrabHandlePopup = 2061;
            public const int SelectedText = 2062;
            public const int SelectedTextStart = 2063;
            public const int SelectedTextEnd = 2064;
            public const int SelectionHighlightColor = 2065;
            public const int SelectionHandleImageLeft = 2066;
            public const int SelectionHandleImageRight = 2067;
            public const int SelectionHandlePressedImageLeft = 2068;
            /// <summary>
            /// Offset 69 closes the input block.
            /// </summary>
            public const int SelectionHandlePressedImageRight = 2069;
        }

        /// <summary>Properties of a multi-line text input.</summary>
        public static class TextEditor
        {
            /// <summary>
            /// Mirrors TextField at base 3000. It adds the shared offsets 15..17 and LineWrapMode
            /// from the label block, and drops offsets 42 and 50.
            /// </summary>
            public const int TEXT = 3000;
            public const int TextColor = 3001;
            public const int FontFamily = 3002;
            public const int FontStyle = 3003;
            public const int PixelSize = 3004;
            public const int HorizontalAlignment = 3005;
            public const int VerticalAlignment = 3006;
            public const int EnableMarkup = 3007;
            public const int ELLIPSIS = 3008;
            public const int EllipsisPosition = 3009;
            public const int UNDERLINE = 3010;
            public const int SHADOW = 3011;
            public const int OUTLINE = 3012;
            public const int Strikethrough = 3013;
            public const int FontSizeScale = 3014;
            public const int MinLineSize = 3015;
            public const int RelativeLineHeight = 3016;
            public const int LineCount = 3017;
            /// <summary>
            /// Uses the same offset as TextLabel.LineWrapMode (1021). The editor has no MultiLine
            /// key at 3020.
            /// </summary>
            public const int LineWrapMode = 3021;
            public const int PlaceholderText = 3040;
            public const int PlaceholderTextColor = 3041;
            public const int MaxLength = 3043;
            public const int InputFilter = 3044;
            public const int InputColor = 3045;
            public const int InputFontFamily = 3046;
            public const int InputFontStyle = 3047;
            public const int InputPointSize = 3048;
            public const int InputMethodSettings = 3049;
            public const int PrimaryCursorColor = 3051;
            public const int SecondaryCursorColor = 3052;
            public const int PrimaryCursorPosition = 3053;
            public const int CursorWidth = 3054;
            public const int EnableCursorBlink = 3055;
            public const int CursorBlinkInterval = 3056;
            public const int CursorBlinkDuration = 3057;
            public const int EnableEditing = 3058;
            public const int EnableSelection = 3059;
            public const int EnableGrabHandle = 3060;
            public const int EnableGrabHandlePopup = 3061;
            public const int SelectedText = 3062;
            public const int SelectedTextStart = 3063;
            public const int SelectedTextEnd = 3064;
            public const int SelectionHighlightColor = 3065;
            public const int SelectionHandleImageLeft = 3066;
            public const int SelectionHandleImageRight = 3067;
            public const int SelectionHandlePressedImageLeft = 3068;
            public const int SelectionHandlePressedImageRight = 3069;
        }

        /// <summary>Properties of an image view.</summary>
        public static class ImageView
        {
            /// <summary>
            /// ImageView.UpdateImageMap writes the whole visual map here, and Play, Stop and Pause
            /// send their animated-image actions to this same index. It sits at 4000, outside every
            /// text range.
            /// </summary>
            public const int IMAGE = 4000;
        }

        /// <summary>Properties of a renderer.</summary>
        public static class Renderer
        {
            /// <summary>
            /// Renderer indices follow the renderer's own order rather than a thousand base. So 2
            /// here addresses a renderer property, even though View.PositionX also has the value 2.
            /// </summary>
            public const int BlendMode = 2;
        }

        /// <summary>Keys common to every visual map.</summary>
        public static class Visual
        {
            /// <summary>
            /// The common visual-map keys run 10000..10010. Each typed group below starts at its
            /// own thousand, so common and typed keys can share one map without clashing.
            /// </summary>
            public const int Type = 10000;
            public const int MixColor = 10001;
            public const int Opacity = 10002;
            public const int Transform = 10003;
            public const int CornerRadius = 10004;
            public const int CornerRadiusPolicy = 10005;
            public const int CornerSquareness = 10006;
            public const int BorderlineColor = 10007;
            public const int BorderlineWidth = 10008;
            public const int BorderlineOffset = 10009;
            public const int VisualFittingMode = 10010;
        }

        /// <summary>Keys of a colour visual map.</summary>
        public static class ColorVisual
        {
            /// <summary>
            /// An alias, not a new index: it equals Visual.MixColor (10001), so both names set the
            /// same map entry. The colour group's own keys start at 11001, leaving 11000 unused.
            /// </summary>
            public const int MixColor = Visual.MixColor;
            public const int BlurRadius = 11001;
            public const int CutoutPolicy = 11002;
        }

        /// <summary>Keys of an image (and animated image) visual map.</summary>
        public static class ImageVisualProperty
        {
            /// <summary>
            /// The image and animated-image keys share one block, 12000..12028. A new key must take
            /// 12029 or higher and stay below the gradient base of 13000.
            /// </summary>
            public const int URL = 12000;
            public const int AlphaMaskURL = 12001;
            public const int Border = 12002;
            public const int BorderOnly = 12003;
            public const int CropToMask = 12004;
            public const int MaskingMode = 12005;
            public const int DesiredWidth = 12006;
            public const int DesiredHeight = 12007;
            public const int PixelArea = 12008;
            public const int WrapModeU = 12009;
            public const int WrapModeV = 12010;
            public const int OrientationCorrection = 12011;
            /// <summary>
            /// ImageView.SynchronousLoading reads the visual map's flag of this name. When it is
            /// true, each map change is applied at once instead of at the next layout pass.
            /// </summary>
            public const int SynchronousLoading = 12012;
            public const int SynchronousSizing = 12013;
            public const int FastTrackUploading = 12014;
            public const int ReleasePolicy = 12015;
            public const int BatchSize = 12016;
            public const int CacheSize = 12017;
            public const int FrameSpeedFactor = 12018;
            public const int LoopCount = 12019;
            public const int LoopingMode = 12020;
            public const int PlayRange = 12021;
            public const int PlayState = 12022;
            public const int CurrentFrameNumber = 12023;
            public const int TotalFrameNumber = 12024;
            public const int StopBehavior = 12025;
            public const int RedrawInScalingDown = 12026;
            public const int ContentInfo = 12027;
            public const int MarkerInfo = 12028;
        }

        /// <summary>Keys of a gradient visual map.</summary>
        public static class GradientVisualProperty
        {
            /// <summary>
            /// The gradient keys run 13000..13006 with no gaps.
            /// </summary>
            public const int StartPosition = 13000;
            public const int EndPosition = 13001;
            public const int Center = 13002;
            public const int Radius = 13003;
            public const int StopOffset = 13004;
            public const int StopColor = 13005;
            public const int SpreadMethod = 13006;
        }

        /// <summary>Keys of a text visual map.</summary>
        public static class TextVisual
        {
            /// <summary>
            /// These keys are entries in a text visual's map at 14000 and above. They are distinct
            /// from TextLabel.TEXT at 1000, which addresses a property on a label actor.
            /// </summary>
            public const int Text = 14000;
            public const int FontFamily = 14001;
            public const int PointSize = 14002;
            public const int MultiLine = 14003;
            public const int HorizontalAlignment = 14004;
            public const int VerticalAlignment = 14005;
            public const int TextColor = 14006;
            public const int EnableMarkup = 14007;
        }

        /// <summary>Keys of the hidden-input settings map of a text field.</summary>
        public static class HiddenInputProperty
        {
            /// <summary>
            /// These are the entries of the map written under TextField.HiddenInputSettings (2050).
            /// TextEditor has no such setting, since 3050 is unused.
            /// </summary>
            public const int Mode = 15000;
            public const int SubstituteCharacter = 15001;
            public const int SubstituteCount = 15002;
            public const int ShowLastCharacterDuration = 15003;
        }
    }
}
