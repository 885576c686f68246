using System;

namespace Tizen.UI.Components;

internal static class ComponentMathF
{
    /// <summary>
    /// Values are compared at six decimal places. Any difference that rounds to zero at this
    /// precision counts as no difference.
    /// </summary>
    public const int ComponentRoundDigit = 6;

    public static float DigitRound(float a)
    {
        return MathF.Round(a, ComponentRoundDigit);
    }

    /// <summary>
    /// Determines whether the first specified value is certainly greater than the second specified value.
    /// For example, if the difference between two numbers is very small, you may not want the first value to be considered greater than the second.
    /// You can use this helper function to check this.
    /// </summary>
    /// <param name="a"> The first number to compare.</param>
    /// <param name="b"> The second number to compare.</param>
    /// <returns> True if first number is certainly greater than second number, false otherwise.</returns>
    public static bool IsCertainlyGreaterThan(float a, float b)
    {
        // For example, a = 1.0000004 and b = 1 differ by about 4e-7, which rounds to 0, so the
        // result is false.
        return DigitRound(a - b) > 0;
    }

    /// <summary>
    /// Determines whether the two specified values are nearly equal.
    /// </summary>
    /// <param name="a">The first number to compare.</param>
    /// <param name="b">The second number to compare.</param>
    /// <returns>True if the first number is equal to the second, false otherwise.</returns>
    public static bool NearlyEquals(float a, float b)
    {
        return MathF.Round(MathF.Abs(a - b), ComponentRoundDigit) == 0f;
    }

    /// <summary>
    /// Determines whether the two specified values are evenly divisible.
    /// </summary>
    /// <param name="a">The first number to check if it is a multiple of b.</param>
    /// <param name="b">The second number to be checked.</param>
    /// <returns>True if it is evenly divided by b, false otherwise.</returns>
    public static bool EvenlyDividedBy(float a, float b)
    {
        var remainder = a % b;
        // A floating remainder can come out just under b instead of near zero, so both ends count
        // as evenly divided.
        return NearlyEquals(remainder, 0f) || NearlyEquals(remainder, b);
    }

    /// <summary>
    /// Round the value to the nearest multiple of 'b'.
    /// </summary>
    /// <param name="a">The number to be rounded.</param>
    /// <param name="b">The multiple wanted to get.</param>
    /// <returns>The rounded value.</returns>
    public static float RoundToNearestMultiple(float a, float b)
    {
        float remainder = a % b;
        float quotient = a - remainder;
        // Halves round up. For example, a = 7 and b = 5 give remainder 2, which is below 2.5, so
        // the result is 5. With a = 8 the remainder is 3, so the result is 10.
        if (remainder >= (b / 2))
        {
            quotient += b;
        }

        return quotient;
    }

    /// <summary>
    /// NaN is treated as a missing value, so the other operand is returned. NaN comes back only
    /// when both operands are NaN.
    /// </summary>
    public static float MaxNumber(float a, float b)
    {
        if (!float.IsNaN(a) && !float.IsNaN(b))
        {
            return Math.Max(a, b);
        }
        else if (!float.IsNaN(a))
        {
            return a;
        }
        else
        {
            return b;
        }
    }

    /// <summary>
    /// Same NaN rule as MaxNumber: NaN is ignored unless both operands are NaN.
    /// </summary>
    public static float MinNumber(float a, float b)
    {
        if (!float.IsNaN(a) && !float.IsNaN(b))
        {
            return Math.Min(a, b);
        }
        else if (!float.IsNaN(a))
        {
            return a;
        }
        else
        {
            return b;
        }
    }
}
