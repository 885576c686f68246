using System;
using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

public record SliderVariables : Variables
{
    /// <summary>
    /// Cache behind Default. It is null until the first read and is never cleared here.
    /// </summary>
    private static SliderVariables s_default = null;
    private readonly Thickness padding;
    private readonly float trackThickness;
    private readonly Color trackColor;
    private readonly Color trailColor;
    private readonly Color handleColor;
    private readonly float handleWidth;
    private readonly float handleHeight;

    protected override Type EqualityContract => typeof(SliderVariables);

    /// <summary>
    /// Every read after the first returns the same instance, so callers share one object and should
    /// derive changes with with expressions.
    /// </summary>
    public static SliderVariables Default => s_default ?? (s_default = MaterialComponentVariables.SliderDefault);
    public Thickness Padding { get => padding; init => padding = value; }
    public float TrackThickness { get => trackThickness; init => trackThickness = value; }
    public Color TrackColor { get => trackColor; init => trackColor = value; }
    public Color TrailColor { get => trailColor; init => trailColor = value; }
    public Color HandleColor { get => handleColor; init => handleColor = value; }
    public float HandleWidth { get => handleWidth; init => handleWidth = value; }
    public float HandleHeight { get => handleHeight; init => handleHeight = value; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("SliderVariables");
        builder.Append(" { ");
        // The trailing space is written because PrintMembers below always reports that it printed
        // something.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator depends on the base result, so the base members and this record's members
        // are joined by exactly one comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Padding = ");
        builder.Append(Padding.ToString());
        builder.Append(", TrackThickness = ");
        builder.Append(TrackThickness.ToString());
        builder.Append(", TrackColor = ");
        builder.Append(TrackColor.ToString());
        builder.Append(", TrailColor = ");
        builder.Append(TrailColor.ToString());
        builder.Append(", HandleColor = ");
        builder.Append(HandleColor.ToString());
        builder.Append(", HandleWidth = ");
        builder.Append(HandleWidth.ToString());
        builder.Append(", HandleHeight = ");
        builder.Append(HandleHeight.ToString());
        return true;
    }

    /// <summary>
    /// The running value is multiplied by -1521134295 before each field's hash is added. For
    /// example, a running value of 2 gives -3042268590, which wraps to 1252698706 in the default
    /// unchecked context before the next hash is added.
    /// </summary>
    public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.padding)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.trackThickness)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.trackColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.trailColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.handleColor)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.handleWidth)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.handleHeight);
    /// <summary>
    /// After the reference check, base equality is tested first, then padding, track thickness,
    /// colors and handle size. The &amp;&amp; chain stops at the first mismatch.
    /// </summary>
    public virtual Boolean Equals(SliderVariables other) => (object)this == other || base.Equals(other) && EqualityComparer<Thickness>.Default.Equals(this.padding, other.padding) && EqualityComparer<float>.Default.Equals(this.trackThickness, other.trackThickness) && EqualityComparer<Color>.Default.Equals(this.trackColor, other.trackColor) && EqualityComparer<Color>.Default.Equals(this.trailColor, other.trailColor) && EqualityComparer<Color>.Default.Equals(this.handleColor, other.handleColor) && EqualityComparer<float>.Default.Equals(this.handleWidth, other.handleWidth) && EqualityComparer<float>.Default.Equals(this.handleHeight, other.handleHeight);
    /// <summary>
    /// The base state is copied before the seven fields. Any new field needs its own line here, or
    /// copies made by with expressions will lose it.
    /// </summary>
    protected SliderVariables(SliderVariables original) : base(original)
    {
        this.padding = original.padding;
        this.trackThickness = original.trackThickness;
        this.trackColor = original.trackColor;
        this.trailColor = original.trailColor;
        this.handleColor = original.handleColor;
        this.handleWidth = original.handleWidth;
        this.handleHeight = original.handleHeight;
    }
    public SliderVariables() : base()
    {
    }
}
