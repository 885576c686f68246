/*
 * Holds the styling values for a dialog as an immutable record built on Variables, with a cached
 * default taken from MaterialComponentVariables.DialogDefault. DefaultWidth and DefaultHeight go
 * through the base GetNullable/SetNullable store keyed by property name. The other eight values
 * are plain init properties. ToString, PrintMembers, GetHashCode, Equals and the copy constructor
 * are written out by hand, and each must list the same eight init properties in the same order.
 * Only base.PrintMembers, base.GetHashCode, base.Equals and base(original) can account for the two
 * stored values.
 */
using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents the variables of a dialog.
/// </summary>
public record DialogVariables : Variables
{
    /// <summary>
    /// Filled on the first read of Default and reused afterwards, so later reads return the same
    /// instance.
    /// </summary>
    private static DialogVariables? s_default;

    /// <inheritdoc/>
    protected override System.Type EqualityContract
    {
        get => typeof(DialogVariables);
    }

    /// <summary>
    /// Gets the default variables.
    /// </summary>
    public static DialogVariables Default => s_default ??= MaterialComponentVariables.DialogDefault;

    /// <summary>
    /// Gets the default width.
    /// </summary>
    public float DefaultWidth { get => GetNullable<float>(nameof(DefaultWidth), 0f); init => SetNullable(nameof(DefaultWidth), value); }

    /// <summary>
    /// Gets the default height.
    /// </summary>
    public float DefaultHeight { get => GetNullable<float>(nameof(DefaultHeight), 0f); init => SetNullable(nameof(DefaultHeight), value); }

    /// <summary>
    /// Gets the background color.
    /// </summary>
    public Color BackgroundColor { get; init; }

    /// <summary>
    /// Gets the padding.
    /// </summary>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Gets the spacing.
    /// </summary>
    public float Spacing { get; init; }

    /// <summary>
    /// Gets the header padding.
    /// </summary>
    public Thickness HeaderPadding { get; init; }

    /// <summary>
    /// Gets the body padding.
    /// </summary>
    public Thickness BodyPadding { get; init; }

    /// <summary>
    /// Gets the footer padding.
    /// </summary>
    public Thickness FooterPadding { get; init; }

    /// <summary>
    /// Gets the corner radius.
    /// </summary>
    public CornerRadius CornerRadius { get; init; }

    /// <summary>
    /// Gets the under shadows.
    /// </summary>
    public IEnumerable<Shadow> UnderShadows { get; init; }

    /// <inheritdoc/>
    public override string ToString()
    {
        // Builds text such as "DialogVariables { DefaultWidth = 0, ... }", the record's usual
        // shape.
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("DialogVariables");
        stringBuilder.Append(" { ");

        if (PrintMembers(stringBuilder))
        {
            // This PrintMembers always returns true, so the text always ends with " }".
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
            // The separator is added only when the base wrote something, so the list never starts
            // with ", ".
            builder.Append(", ");
        }

        builder.Append("DefaultWidth = "); builder.Append(DefaultWidth.ToString());
        builder.Append(", DefaultHeight = "); builder.Append(DefaultHeight.ToString());
        builder.Append(", BackgroundColor = "); builder.Append(BackgroundColor.ToString());
        builder.Append(", Padding = "); builder.Append(Padding.ToString());
        builder.Append(", Spacing = "); builder.Append(Spacing.ToString());
        builder.Append(", HeaderPadding = "); builder.Append(HeaderPadding.ToString());
        builder.Append(", BodyPadding = "); builder.Append(BodyPadding.ToString());
        builder.Append(", FooterPadding = "); builder.Append(FooterPadding.ToString());
        builder.Append(", CornerRadius = "); builder.Append(CornerRadius.ToString());
        // Append(object) writes the sequence's own ToString rather than each shadow.
        builder.Append(", UnderShadows = "); builder.Append(UnderShadows);
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds each value into h = h * -1521134295 + hash(value), starting from the base hash.
        // Overflow wraps in the default unchecked context. The order of terms changes the result,
        // so keep it matched to Equals.
        return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(BackgroundColor)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(Padding)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(Spacing)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(HeaderPadding)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(BodyPadding)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(FooterPadding)) * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(CornerRadius)) * -1521134295 + EqualityComparer<IEnumerable<Shadow>>.Default.GetHashCode(UnderShadows);
    }

    /// <inheritdoc/>
    public virtual bool Equals(DialogVariables? other)
    {
        // Reference equality short-circuits. UnderShadows is compared with the sequence's own
        // Equals, so two distinct collections holding the same shadows compare unequal unless
        // their type overrides Equals.
        return (object)this == other || (base.Equals(other) && EqualityComparer<Color>.Default.Equals(BackgroundColor, other.BackgroundColor) && EqualityComparer<Thickness>.Default.Equals(Padding, other.Padding) && EqualityComparer<float>.Default.Equals(Spacing, other.Spacing) && EqualityComparer<Thickness>.Default.Equals(HeaderPadding, other.HeaderPadding) && EqualityComparer<Thickness>.Default.Equals(BodyPadding, other.BodyPadding) && EqualityComparer<Thickness>.Default.Equals(FooterPadding, other.FooterPadding) && EqualityComparer<CornerRadius>.Default.Equals(CornerRadius, other.CornerRadius) && EqualityComparer<IEnumerable<Shadow>>.Default.Equals(UnderShadows, other.UnderShadows));
    }

    /// <inheritdoc/>
    protected DialogVariables(DialogVariables original) : base(original)
    {
        // Runs for `with` expressions. Values are copied by assignment, so the UnderShadows
        // sequence is shared with the original rather than duplicated.
        BackgroundColor = original.BackgroundColor;
        Padding = original.Padding;
        Spacing = original.Spacing;
        HeaderPadding = original.HeaderPadding;
        BodyPadding = original.BodyPadding;
        FooterPadding = original.FooterPadding;
        CornerRadius = original.CornerRadius;
        UnderShadows = original.UnderShadows;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DialogVariables"/> class.
    /// </summary>
    public DialogVariables()
    {
    }
}
