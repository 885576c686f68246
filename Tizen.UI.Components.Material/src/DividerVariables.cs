/*
 * Holds a divider's color and thickness as an immutable record on Variables, with a cached default
 * from MaterialComponentVariables.DividerDefault and hand-written printing, hashing, equality and
 * copying over those two values.
 */
using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents the variables of a divider.
/// </summary>
public record DividerVariables : Variables
{
    /// <summary>
    /// Set by the first read of Default and returned on every later read.
    /// </summary>
    private static DividerVariables? s_default;

    /// <inheritdoc/>
    protected override System.Type EqualityContract
    {
        get => typeof(DividerVariables);
    }

    /// <summary>
    /// Gets the default variables.
    /// </summary>
    public static DividerVariables Default => s_default ??= MaterialComponentVariables.DividerDefault;

    /// <summary>
    /// Gets the color.
    /// </summary>
    public Color Color { get; init; }

    /// <summary>
    /// Gets the thickness.
    /// </summary>
    public float Thickness { get; init; }

    /// <inheritdoc/>
    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("DividerVariables");
        stringBuilder.Append(" { ");

        if (PrintMembers(stringBuilder))
        {
            stringBuilder.Append(' ');
        }

        stringBuilder.Append('}');
        return stringBuilder.ToString();
    }

    /// <inheritdoc/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            // Adds the separator only when the base printed members of its own.
            builder.Append(", ");
        }

        builder.Append("Color = "); builder.Append(Color.ToString());
        builder.Append(", Thickness = "); builder.Append(Thickness.ToString());
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Two rounds of h = h * -1521134295 + hash, first with Color and then with Thickness,
        // starting from the base hash; the order must stay the same as in Equals.
        return ((base.GetHashCode() * -1521134295) + EqualityComparer<Color>.Default.GetHashCode(Color)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(Thickness);
    }

    /// <inheritdoc/>
    public virtual bool Equals(DividerVariables? other)
    {
        // Thickness is compared with float equality, so NaN matches NaN here.
        return (object)this == other || (base.Equals(other) && EqualityComparer<Color>.Default.Equals(Color, other.Color) && EqualityComparer<float>.Default.Equals(Thickness, other.Thickness));
    }

    /// <inheritdoc/>
    protected DividerVariables(DividerVariables original) : base(original)
    {
        // Called by `with`; both values are assigned straight from the original before any init
        // overrides.
        Color = original.Color;
        Thickness = original.Thickness;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DividerVariables"/> class.
    /// </summary>
    public DividerVariables()
    {
    }
}
