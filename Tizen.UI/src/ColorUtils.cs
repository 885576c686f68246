namespace Tizen.UI
{
    /// <summary>
    /// Arithmetic on colours packed as 0xAARRGGBB, for choosing text colours that stay readable
    /// on a background (contrast ratios as the web content accessibility guidelines define them).
    /// </summary>
    public static class ColorUtils
    {
        /// <summary>
        /// The lowest alpha (0..255) at which <paramref name="foreground"/>, drawn over the opaque
        /// <paramref name="background"/>, reaches <paramref name="minContrastRatio"/>; -1 when even
        /// the fully opaque foreground does not reach it.
        /// </summary>
        public static int CalculateMinimumAlpha(int foreground, int background, float minContrastRatio)
        {
            background = SetAlphaComponent(background, 255);
            if (CalculateContrast(SetAlphaComponent(foreground, 255), background) < minContrastRatio)
            {
                return -1;
            }

            // Contrast grows with alpha, so a binary search finds the lowest alpha that is enough.
            int low = 0;
            int high = 255;
            while (low < high)
            {
                int alpha = (low + high) / 2;
                var composite = CompositeColors(SetAlphaComponent(foreground, alpha), background);
                if (CalculateContrast(composite, background) < minContrastRatio)
                {
                    low = alpha + 1;
                }
                else
                {
                    high = alpha;
                }
            }
            return high;
        }

        /// <summary>
        /// The colour with its alpha byte replaced by <paramref name="alpha"/>.
        /// </summary>
        public static int SetAlphaComponent(int argb, int alpha) => (argb & 0x00FFFFFF) | (alpha << 24);

        public static Color ToColor(int argb) => new Color(((argb >> 16) & 0xFF) / 255f, ((argb >> 8) & 0xFF) / 255f, (argb & 0xFF) / 255f, ((argb >> 24) & 0xFF) / 255f);

        /// <summary>
        /// (L1 + 0.05) / (L2 + 0.05) of the lighter and the darker of two opaque colours, from 1 to 21.
        /// </summary>
        private static double CalculateContrast(int foreground, int background)
        {
            double l1 = CalculateLuminance(foreground) + 0.05;
            double l2 = CalculateLuminance(background) + 0.05;
            return Math.Max(l1, l2) / Math.Min(l1, l2);
        }

        /// <summary>
        /// The relative luminance of the colour's RGB, from 0 (black) to 1 (white).
        /// </summary>
        private static double CalculateLuminance(int argb)
        {
            return 0.2126 * Linear((argb >> 16) & 0xFF) + 0.7152 * Linear((argb >> 8) & 0xFF) + 0.0722 * Linear(argb & 0xFF);
        }

        private static double Linear(int channel)
        {
            double c = channel / 255.0;
            return c <= 0.03928 ? c / 12.92 : Math.Pow((c + 0.055) / 1.055, 2.4);
        }

        /// <summary>
        /// The opaque colour seen when <paramref name="foreground"/> is drawn over the opaque
        /// <paramref name="background"/>.
        /// </summary>
        private static int CompositeColors(int foreground, int background)
        {
            int alpha = (foreground >> 24) & 0xFF;
            int Blend(int shift) => ((((foreground >> shift) & 0xFF) * alpha) + (((background >> shift) & 0xFF) * (255 - alpha))) / 255;
            return unchecked((int)0xFF000000) | (Blend(16) << 16) | (Blend(8) << 8) | Blend(0);
        }
    }
}
