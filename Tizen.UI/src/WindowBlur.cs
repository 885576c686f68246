namespace Tizen.UI;

/// <summary>
/// Defines attributes for window background blur
/// </summary>
public struct WindowBlur : IEquatable<WindowBlur>
{
    /// <summary>
    /// Initializes a new instance of the WindowBlur struct.
    /// </summary>
    public WindowBlur(
        WindowBlurType blurType,
        int blurRadius,
        int cornerRadius)
    {
        // These properties can be set, but this is a struct, so setting them on a copy leaves the
        // original unchanged.
        BlurType = blurType;
        BlurRadius = blurRadius;
        BackgroundCornerRadius = cornerRadius;
    }

    /// <summary>
    /// Initializes a new instance of the WindowBlur struct.
    /// </summary>
    public WindowBlur(
        WindowBlurType blurType,
        int blurRadius)
    {
        BlurType = blurType;
        BlurRadius = blurRadius;
        // The two-argument form gives square corners.
        BackgroundCornerRadius = 0;
    }


    /// <summary>
    /// Initializes a new instance of the WindowBlur struct with default values.
    /// </summary>
    public WindowBlur()
    {
        // default(WindowBlur) and array elements skip this constructor and get zeroed fields
        // instead.
        BlurType = WindowBlurType.None;
        BlurRadius = 0;
        BackgroundCornerRadius = 0;
    }

    /// <summary>
    /// Gets or sets the blur type.
    /// </summary>
    public WindowBlurType BlurType { get; set; }

    /// <summary>
    /// Gets or sets the blur radius.
    /// </summary>
    public int BlurRadius { get; set; }

    /// <summary>
    /// Gets or sets the background corner radius.
    /// </summary>
    public int BackgroundCornerRadius { get; set; }

    /// <summary>
    /// Compares two WindowBlur values for equality.
    /// </summary>
    public bool Equals(WindowBlur other)
    {
        // All three fields must match, so two blurs that differ only in corner radius are unequal.
        return BlurType == other.BlurType
            && BlurRadius == other.BlurRadius
            && BackgroundCornerRadius == other.BackgroundCornerRadius;
    }

    /// <summary>
    /// Compares the specified object with this instance for equality.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is WindowBlur other)
        {
            return Equals(other);
        }

        // ValueType.Equals checks the runtime type first, so null or any non-WindowBlur argument
        // gives false.
        return base.Equals(obj);
    }

    /// <summary>
    /// Computes the hash code for the current instance.
    /// </summary>
    public override int GetHashCode()
    {
        // This hashes the same three fields that Equals compares, so equal values get equal hash
        // codes.
        return (BlurType, BlurRadius, BackgroundCornerRadius).GetHashCode();
    }

    /// <summary>
    /// Compares two values for equality.
    /// </summary>
    /// <param name="operand1">The first value.</param>
    /// <param name="operand2">The second value.</param>
    /// <returns>True if the two values are equal; otherwise false.</returns>
    public static bool operator ==(WindowBlur operand1, WindowBlur operand2)
    {
        return operand1.Equals(operand2);
    }

    /// <summary>
    /// Compares two values for inequality.
    /// </summary>
    /// <param name="operand1">The first value.</param>
    /// <param name="operand2">The second value.</param>
    /// <returns>True if the two values are not equal; otherwise false.</returns>
    public static bool operator !=(WindowBlur operand1, WindowBlur operand2)
    {
        return !operand1.Equals(operand2);
    }
}
