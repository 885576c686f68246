namespace Tizen.UI
{
    /// <summary>
    /// Converts between pixels, dp (device-independent units) and points (font sizes). Both
    /// factors are 1 until SetScaleFactors changes them.
    /// </summary>
    public static class DisplayMetrics
    {
        /// <summary>
        /// Pixels per point.
        /// </summary>
        private static float s_pointScaleFactor = 1.0f;

        /// <summary>
        /// Pixels per dp.
        /// </summary>
        private static float s_dpScaleFactor = 1.0f;

        /// <summary>
        /// Sets the pixels per point and the pixels per dp. For example, SetScaleFactors(1, 2)
        /// keeps font points as pixels and makes 50 dp 100 pixels.
        /// </summary>
        public static void SetScaleFactors(float pointScaleFactor, float dpScaleFactor)
        {
            s_pointScaleFactor = pointScaleFactor;
            s_dpScaleFactor = dpScaleFactor;
        }

        /// <summary>
        /// Converts dp to pixels.
        /// </summary>
        public static float ToPixel(float dp) => dp * s_dpScaleFactor;

        /// <summary>
        /// Converts pixels to dp.
        /// </summary>
        public static float ToDp(float pixel) => pixel / s_dpScaleFactor;

        /// <summary>
        /// Converts a size in pixels to dp.
        /// </summary>
        public static Size ToDp(Size pixel) => new Size(ToDp(pixel.Width), ToDp(pixel.Height));

        /// <summary>
        /// Converts pixels to points.
        /// </summary>
        public static float ToPoint(float pixel) => pixel / s_pointScaleFactor;

        /// <summary>
        /// Converts points to pixels.
        /// </summary>
        public static float PointToPixel(float point) => point * s_pointScaleFactor;

        /// <summary>
        /// The pixels for this many dp, e.g. 50.Dp().
        /// </summary>
        public static float Dp(this int dp) => ToPixel(dp);

        /// <summary>
        /// The pixels for this many dp, e.g. 0.5f.Dp().
        /// </summary>
        public static float Dp(this float dp) => ToPixel(dp);
    }
}
