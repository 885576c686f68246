using System;
using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

public record ScrollBarVariables : Variables
{
    /// <summary>
    /// Cache behind Default. It is filled on the first read and returned unchanged afterwards.
    /// </summary>
    private static ScrollBarVariables s_default = null;
    private readonly float barThickness;
    private readonly CornerRadius barCornerRadius;
    private readonly Color barColor;
    private readonly Thickness barMargin;
    private readonly float barMinSize;

    protected override Type EqualityContract => typeof(ScrollBarVariables);

    public static ScrollBarVariables Default => s_default ?? (s_default = MaterialComponentVariables.ScrollBarDefault);
    public float BarThickness { get => barThickness; init => barThickness = value; }
    public CornerRadius BarCornerRadius { get => barCornerRadius; init => barCornerRadius = value; }
    public Color BarColor { get => barColor; init => barColor = value; }
    public Thickness BarMargin { get => barMargin; init => barMargin = value; }
    public float BarMinSize { get => barMinSize; init => barMinSize = value; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("ScrollBarVariables");
        builder.Append(" { ");
        // PrintMembers always returns true here, so a space is always written before the closing
        // brace.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The comma goes in only when the base printed members, keeping the list free of a leading
        // separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("BarThickness = ");
        builder.Append(BarThickness.ToString());
        builder.Append(", BarCornerRadius = ");
        builder.Append(BarCornerRadius.ToString());
        builder.Append(", BarColor = ");
        builder.Append(BarColor.ToString());
        builder.Append(", BarMargin = ");
        builder.Append(BarMargin.ToString());
        builder.Append(", BarMinSize = ");
        builder.Append(BarMinSize.ToString());
        return true;
    }

    /// <summary>
    /// Each step computes the previous value times -1521134295 plus the next field's hash, from
    /// barThickness through barMinSize. Reordering the fields changes every resulting hash.
    /// </summary>
    public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.barThickness)) * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(this.barCornerRadius)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.barColor)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.barMargin)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.barMinSize);
    /// <summary>
    /// Floats are compared with float.Equals, so two NaN values count as equal here even though ==
    /// would say they differ.
    /// </summary>
    public virtual Boolean Equals(ScrollBarVariables other) => (object)this == other || base.Equals(other) && EqualityComparer<float>.Default.Equals(this.barThickness, other.barThickness) && EqualityComparer<CornerRadius>.Default.Equals(this.barCornerRadius, other.barCornerRadius) && EqualityComparer<Color>.Default.Equals(this.barColor, other.barColor) && EqualityComparer<Thickness>.Default.Equals(this.barMargin, other.barMargin) && EqualityComparer<float>.Default.Equals(this.barMinSize, other.barMinSize);
    /// <summary>
    /// A field added to the record must also be copied here, or with expressions will leave it at
    /// its default in the copy.
    /// </summary>
    protected ScrollBarVariables(ScrollBarVariables original) : base(original)
    {
        this.barThickness = original.barThickness;
        this.barCornerRadius = original.barCornerRadius;
        this.barColor = original.barColor;
        this.barMargin = original.barMargin;
        this.barMinSize = original.barMinSize;
    }
    public ScrollBarVariables() : base()
    {
    }
}
