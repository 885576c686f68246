namespace Tizen.UI
{
    public static class NumericExtensions
    {
        /// <summary>
        /// Limits the value to the range from min to max; min wins if it exceeds max.
        /// </summary>
        public static float Clamp(this float value, float min, float max)
        {
            return MathF.Max(min, MathF.Min(value, max));
        }
    }
}
