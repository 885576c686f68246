namespace Tizen.UI.Layouts;

/// <summary>
/// Size convention: NaN means unset, 0 is the lowest value, and positive infinity means unbounded.
/// </summary>
internal static class Dimension
{
    public const float Minimum = 0f;
    public const float Unset = float.NaN;
    public const float Maximum = float.PositiveInfinity;

    /// <summary>
    /// Determines whether the given size value is explicitly set.
    /// </summary>
    /// <param name="value">The size value to check.</param>
    /// <return>true if the size value is explicitly set; otherwise, false.</return>
    public static bool IsExplicitSet(float value)
    {
        // Zero and negative values count as not set, just like NaN. Infinity counts as set.
        return !float.IsNaN(value) && value > 0;
    }

    /// <summary>
    /// Determines whether the maximum size value is set.
    /// </summary>
    /// <param name="value">The size value to check.</param>
    /// <return>true if the maximum size value is set; otherwise, false.</return>
    public static bool IsMaximumSet(float value)
    {
        // Infinity is the value of Maximum and means no limit, so it does not count as a set
        // maximum.
        return !float.IsNaN(value) && value > 0 && !float.IsPositiveInfinity(value);
    }

    /// <summary>
    /// Checks if the minimum size value is set.
    /// </summary>
    /// <param name="value">The size value to check.</param>
    /// <returns>True if the minimum size value is set, false otherwise.</returns>
    public static bool IsMinimumSet(float value)
    {
        return !float.IsNaN(value) && value > 0;
    }

    /// <summary>
    /// Resolves the minimum value of a given float.
    /// </summary>
    /// <param name="value">The value to check.</param>
    /// <return>The resolved minimum value.</return>
    public static float ResolveMinimum(float value)
    {
        // For example, NaN, -3 and 0 all resolve to 0, while 12 stays 12.
        if (IsMinimumSet(value))
        {
            return value;
        }

        return Dimension.Minimum;
    }
}
