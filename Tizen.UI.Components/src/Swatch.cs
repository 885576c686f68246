using Tizen.UI;

namespace Tizen.UI.Components
{
    /// <summary>
    /// A class which represents a color.
    /// </summary>
    public sealed class Swatch
    {
        /// <summary>
        /// Title text is larger, so it needs a lower contrast ratio (3.0) than body text (4.5).
        /// </summary>
        private const float s_minContrastTitleText = 3.0f;
        private const float s_minContrastBodyText = 4.5f;
        private Color? _titleTextColor;
        private Color? _bodyTextColor;
        /// <summary>
        /// Initializes a new instance of the <see cref="Swatch"/> class.
        /// </summary>
        /// <param name="color">The color of the swatch.</param>
        /// <param name="population">The population of the swatch.</param>
        public Swatch(Color color, int population)
        {
            Color = color;
            Population = population;
            // Packs as 0xAARRGGBB with alpha forced to 255, so swatches always compare as opaque;
            // the float channels (0..1) are scaled by 255 and truncated, e.g. R = 0.5 gives 127,
            // not 128.
            ColorValue = (255 << 24) + (((int)(color.R * 0xff) & 0xff) << 16) + (((int)(color.G * 0xff) & 0xff) << 8) + ((int)(color.B * 0xff) & 0xff);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Swatch"/> class.
        /// </summary>
        /// <param name="colorValue">The color of the swatch.</param>
        /// <param name="population">The population of the swatch.</param>
        public Swatch(int colorValue, int population)
        {
            Population = population;
            ColorValue = colorValue;
            // Only the low 24 bits are read, so any alpha byte in colorValue is ignored by Color
            // but still kept in ColorValue.
            Color = Color.FromRgb((colorValue >> 16) & 0xff, (colorValue >> 8) & 0xff, colorValue & 0xff);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Swatch"/> class.
        /// </summary>
        /// <param name="r">The red component of the color.</param>
        /// <param name="g">The green component of the color.</param>
        /// <param name="b">The blue component of the color.</param>
        /// <param name="population">The population of the swatch.</param>
        public Swatch(int r, int g, int b, int population)
        {
            Population = population;
            // Each channel is masked to its low byte here, while Color.FromRgb receives r, g and b
            // unmasked, so values outside 0..255 can make the two disagree.
            ColorValue = (255 << 24) + ((r & 0xff) << 16) + ((g & 0xff) << 8) + (b & 0xff);
            Color = Color.FromRgb(r, g, b);
        }

        private int ColorValue { get; }

        /// <summary>
        /// Gets the population of the swatch.
        /// </summary>
        public int Population{ get; }

        /// <summary>
        /// Gets the color of the swatch.
        /// </summary>
        public Color Color{ get; }

        /// <summary>
        /// Gets the color of the title text on the swatch.
        /// </summary>
        public Color TitleTextColor
        {
            get
            {
                // Both text colors are computed together and cached, so whichever getter runs
                // first fills both fields and later calls skip the contrast search.
                if (_titleTextColor == null)
                {
                    var (bodyTextColor, titleTextColor) = GenerateTextColor(ColorValue);
                    _bodyTextColor = bodyTextColor;
                    _titleTextColor = titleTextColor;
                }
                return _titleTextColor.Value;
            }
        }

        /// <summary>
        /// Gets the color of the body text on the swatch.
        /// </summary>
        public Color BodyTextColor
        {
            get
            {
                if (_bodyTextColor == null)
                {
                    var (bodyTextColor, titleTextColor) = GenerateTextColor(ColorValue);
                    _bodyTextColor = bodyTextColor;
                    _titleTextColor = titleTextColor;
                }
                return _bodyTextColor.Value;
            }
        }

        /// <summary>
        /// Returns (body, title); white is preferred and is used only when it reaches both contrast
        /// targets, otherwise black is tried under the same rule.
        /// </summary>
        private static (Color, Color) GenerateTextColor(int colorValue)
        {
            const int c_white = unchecked((int)0xFFFFFFFF);
            const int c_black = unchecked((int)0xFF000000);
            
            var minAlphaWhite = ColorUtils.CalculateMinimumAlpha(c_white, colorValue, s_minContrastBodyText);
            var minAlphaTitleWhite = ColorUtils.CalculateMinimumAlpha(c_white, colorValue, s_minContrastTitleText);
            int bodyWhiteWithAlpha;
            int titleWhiteWithAlpha;
            // A result of -1 means that color cannot reach the contrast at any alpha.
            if (minAlphaWhite != -1 && minAlphaTitleWhite != -1)
            {
                bodyWhiteWithAlpha = ColorUtils.SetAlphaComponent(c_white, minAlphaWhite);
                titleWhiteWithAlpha = ColorUtils.SetAlphaComponent(c_white, minAlphaTitleWhite);
                return (ColorUtils.ToColor(bodyWhiteWithAlpha), ColorUtils.ToColor(titleWhiteWithAlpha));
            }

            var minAlphaBlack = ColorUtils.CalculateMinimumAlpha(c_black, colorValue, s_minContrastBodyText);
            var minAlphaTitleBlack = ColorUtils.CalculateMinimumAlpha(c_black, colorValue, s_minContrastTitleText);
            int bodyBlackWithAlpha;
            int titleBlackWithAlpha;;
            if (minAlphaBlack != -1 && minAlphaTitleBlack != -1)
            {
                bodyBlackWithAlpha = ColorUtils.SetAlphaComponent(c_black, minAlphaBlack);
                titleBlackWithAlpha = ColorUtils.SetAlphaComponent(c_black, minAlphaTitleBlack);
                return (ColorUtils.ToColor(bodyBlackWithAlpha), ColorUtils.ToColor(titleBlackWithAlpha));
            }
            // Mixed case: white is still returned, but a missing white alpha is replaced by the
            // alpha computed for black; if both are -1, that -1 is passed to SetAlphaComponent as
            // is.
            bodyWhiteWithAlpha = minAlphaWhite != -1 ? ColorUtils.SetAlphaComponent(c_white, minAlphaWhite) : ColorUtils.SetAlphaComponent(c_white, minAlphaBlack);
            titleWhiteWithAlpha = minAlphaTitleWhite != -1 ? ColorUtils.SetAlphaComponent(c_white, minAlphaTitleWhite) : ColorUtils.SetAlphaComponent(c_white, minAlphaTitleBlack);
            return (ColorUtils.ToColor(bodyWhiteWithAlpha), ColorUtils.ToColor(titleWhiteWithAlpha));
        }
    }
}
