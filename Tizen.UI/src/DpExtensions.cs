namespace Tizen.UI
{
    /// <summary>
    /// Scaled pixels (spx): a length given in pixels of the design, scaled to the screen by the
    /// dp factor of <see cref="DisplayMetrics"/>. Sizes, spacings and font sizes are all given in
    /// spx, so 16f.Spx() is 32 pixels when a dp is 2 pixels.
    /// </summary>
    public static class DpExtensions
    {
        public static float Spx(this float spx) => DisplayMetrics.ToPixel(spx);

        public static float Spx(this int spx) => DisplayMetrics.ToPixel(spx);
    }
}
