using System;
using System.Collections.Generic;


namespace Tizen.UI.Components
{
    /// <summary>
    /// A class representing components variables.
    /// </summary>
    public class UIVariables
    {
        /// <summary>
        /// Set while the configuration factory runs, so a nested read of Current is detected
        /// instead of recursing.
        /// </summary>
        private static bool _initializing;
        /// <summary>
        /// Created once on first access and then reused.
        /// </summary>
        private static UIVariables _current;

        internal static void Reset() => _current = null; // by UIConfigManager.Init: the next read asks the new configuration

        /// <summary>
        /// Each name maps to a factory, so a Variables instance is built only when a caller invokes
        /// it.
        /// </summary>
        private readonly Dictionary<string, Func<Variables>> _variables = new();

        /// <summary>
        /// Gets or sets the the <see cref="Variables"/>.
        /// </summary>
        public Func<Variables> this[string name]
        {
            // An unknown name returns null instead of throwing.
            get => _variables.TryGetValue(name, out var value) ? value : null;
            init
            {
                // Null factories are rejected, so a null from the getter always means the name is
                // unknown.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _variables[name] = value;
            }
        }

        /// <summary>
        /// Gets the value whether resize policy is enabled.
        /// </summary>
        public bool ResizePolicyEnabled { get; init; }

        /// <summary>
        /// Gets the recoil offset defines spring animation of <see cref="RecoilEffect"/>.
        /// </summary>
        public float RecoilOffset { get; init; }

        /// <summary>
        /// Gets the thickness of the system indicator.
        /// </summary>
        public float SystemIndicatorThickness { get; init; } = (float)DpExtensions.Spx(60f);

        /// <summary>
        /// Gets the thickness of the system navigation bar.
        /// </summary>
        public float SystemNavigationBarThickness { get; init; } = (float)DpExtensions.Spx(60f);

        /// <summary>
        /// Gets the floating offset for the scaffold.
        /// </summary>
        public Point ScaffoldFloatingOffset { get; init; } = new Point((float)DpExtensions.Spx(64f), (float)DpExtensions.Spx(64f));

        /// <summary>
        /// Gets the disabled effect for the component.
        /// </summary>
        public Lazy<UIAttachable> ComponentDisabledEffect { get; init; } = new(() => new DisabledEffect(0.4f));

        /// <summary>
        /// Gets the tap effect for the component.
        /// </summary>
        public Lazy<UIAttachable> ClickableTouchEffect { get; init; } = new(() => RecoilEffect.Basic);

        /// <summary>
        /// Gets the sound effect for the component.
        /// </summary>
        public Lazy<UIAttachable> ClickableSoundEffect { get; init; } = new(() => new SystemFeedback(InteractionType.Clicked, "Tap"));

        /// <summary>
        /// Gets the effect delay time in milliseconds when scrolling within the <see cref="Scrollable"/>.
        /// Use this to ensure the sound effect plays only after scrolling finishes.
        /// </summary>
        public int EffectDelayOnScroll { get; init; } = 80;

        /// <summary>
        /// Gets the dimmed background color for the finger press effect of the <see cref="IClickable"/>.
        /// </summary>
        public Color RecoilColor { get; init; } = new Color(0x000000u, .1f);

        /// <summary>
        /// Gets the scale factor for the <see cref="IClickable"/>.
        /// </summary>
        public float RecoilScaleFactor { get; init; } = .96f;

        /// <summary>
        /// Gets the scale factor for the <see cref="IClickable"/> in <see cref="IScrollableContainer"/>.
        /// </summary>
        public float RecoilScaleFactorForList { get; init; } = .98f;

        /// <summary>
        /// Gets the minimum factor for the font size scale.
        /// </summary>
        public float MinimumFontSizeScale { get; init; } = 0.01f;

        /// <summary>
        /// Gets the maximum factor for the font size scale.
        /// </summary>
        public float MaximumFontSizeScale { get; init; } = float.PositiveInfinity;

        /// <summary>
        /// Gets the number of times to repeat the marquee text.
        /// </summary>
        public int TextMarqueeLoopCount { get; init; } = 2;

        /// <summary>
        /// Gets the gap between marquee texts in pixel.
        /// </summary>
        public float TextMarqueeGap { get; init; } = 50;

        /// <summary>
        /// Gets the speed of the marquee text.
        /// </summary>
        public int TextMarqueeSpeed { get; init; } = 72;

        /// <summary>
        /// Gets the color used for links in rich text.
        /// </summary>
        public Color TextAnchorColor { get; init; } = new Color(0x0000CDu, 1.0f);

        /// <summary>
        /// Gets the color used for clicked links in rich text.
        /// </summary>
        public Color TextAnchorClickedColor { get; init; } = new Color(0x8B008Bu, 1.0f);

        /// <summary>
        /// Gets the color for the text cursor.
        /// </summary>
        public Color TextCursorColor { get; init; } = new Color(0.04f, 0.05f, 0.13f, 1.0f);

        /// <summary>
        /// Gets the width of the text cursor in pixels.
        /// </summary>
        public int TextCursorWidth { get; init; } = 2;

        /// <summary>
        /// Gets the color for text selection highlight.
        /// </summary>
        public Color TextSelectionColor { get; init; } = new Color(1.0f, 0.38f, 0.0f, 0.3f);

        /// <summary>
        /// Gets the left handle image for text selection.
        /// </summary>
        public string TextSelectionHandleLeftImage { get; init; } = "/usr/share/dotnet.tizen/framework/res/IoT_handler_downleftW.png";

        /// <summary>
        /// Gets the right handle image for text selection.
        /// </summary>
        public string TextSelectionHandleRightImage { get; init; } = "/usr/share/dotnet.tizen/framework/res/IoT_handler_downrightW.png";

        /// <summary>
        /// Gets or sets whether the system font size scale is enabled.
        /// </summary>
        public bool SystemFontSizeScaleEnabled { get; init; }

        /// <summary>
        /// Gets or sets the singleton instance of <see cref="UIVariables"/>.
        /// </summary>
        /// <remarks>
        /// If the singleton instance is not set, it throws an <see cref="InvalidOperationException"/> when accessed.
        /// If the configuration is initialized without setting variables, a new instance of <see cref="UIVariables"/> is created.
        /// </remarks>
        /// <exception cref="InvalidOperationException"></exception>
        public static UIVariables Current
        {
            get
            {
                // Reached when CreateVariables, directly or indirectly, reads Current.
                if (_initializing)
                {
                    throw new InvalidOperationException($"Circular referece detected when initializing {nameof(UIVariables)}.");
                }

                if (_current is null)
                {
                    // Throws when no configuration has ever been set.
                    UIConfigManager.ThrowWhenNeverConfigured(nameof(UIVariables));

                    _initializing = true;
                    // A null result from the configuration falls back to an instance with all
                    // defaults.
                    _current = UIConfigManager.Current.CreateVariables() ?? new UIVariables();
                    _initializing = false;
                }
                return _current;
            }
        }
    }
}
