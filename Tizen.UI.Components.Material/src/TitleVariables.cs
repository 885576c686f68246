namespace Tizen.UI.Components.Material;

/// <summary>
/// Provides a set of properties used by <see cref="Title"/> instances.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public record class TitleVariables : LabelVariables
{
    /// <summary>
    /// Holds the first value read from MaterialComponentVariables.TitleDefault, and Default returns
    /// it from then on.
    /// </summary>
    private static TitleVariables? s_default = null;

    /// <summary>
    /// Gets the default values for properties of <see cref="TitleVariables"/> instances.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public static TitleVariables Default => s_default ?? (s_default = MaterialComponentVariables.TitleDefault);
    /// <summary>
    /// Keeps a TitleVariables unequal to a LabelVariables, or to another record type, that holds
    /// the same values.
    /// </summary>
    protected override Type EqualityContract => typeof(TitleVariables);

    /// <summary>
    /// Gets the padding for the title.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Gets the text overflow behaior for the title.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public TextOverflow TextOverflow { get; init; }

    /// <summary>
    /// Returns a string that represents this <see cref="TitleVariables"/> with the values of all its properties.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("TitleVariables");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // Label members print first. The comma before Padding is added only when the base wrote
        // any members.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(Padding)}");
        builder.Append(" = ");
        builder.Append(Padding.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(TextOverflow)}");
        builder.Append(" = ");
        builder.Append(TextOverflow.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Extends the base hash with the same two members that Equals compares.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(Padding)) * -1521134295 + EqualityComparer<TextOverflow>.Default.GetHashCode(TextOverflow);
    }

    public virtual bool Equals(TitleVariables? other)
    {
        return (object)this == other || (base.Equals(other) && EqualityComparer<Thickness>.Default.Equals(Padding, other.Padding) && EqualityComparer<TextOverflow>.Default.Equals(TextOverflow, other.TextOverflow));
    }

    /// <summary>
    /// The base copy covers only LabelVariables members, so Padding and TextOverflow must be copied
    /// here for with-expressions to keep them.
    /// </summary>
    protected TitleVariables(TitleVariables original) : base(original)
    {
        Padding = original.Padding;
        TextOverflow = original.TextOverflow;
    }

    public TitleVariables()
    {
    }
}
