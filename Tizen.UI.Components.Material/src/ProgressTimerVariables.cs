/*
 * Holds the look of a progress timer as an immutable record: padding, track color, trail colors
 * for the normal, paused and warning states, and a default width and height. Values are set only
 * through init accessors, so variants come from object initializers or with expressions, and with
 * expressions go through the protected copy constructor. Default builds one instance from
 * MaterialComponentVariables.Current on its first read and reuses it afterwards. ToString,
 * PrintMembers, Equals and GetHashCode each handle the Variables base first and then add this
 * record's own members.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

public record ProgressTimerVariables : Variables
{
    /// <summary>
    /// Backing cache for Default. It stays null until the first read of Default fills it, and
    /// nothing in this record resets it.
    /// </summary>
    private static ProgressTimerVariables s_default = null;
    private readonly Thickness padding;
    private readonly Color trackColor;
    private readonly Color trailColor;
    private readonly Color pausedTrailColor;
    private readonly Color warningTrailColor;

    protected override Type EqualityContract => typeof(ProgressTimerVariables);
    /// <summary>
    /// Once the cache is filled, Default keeps returning that instance, so later changes to
    /// MaterialComponentVariables.Current do not affect it.
    /// </summary>
    public static ProgressTimerVariables Default => s_default ?? (s_default = MaterialComponentVariables.Current.CreateProgressTimerDefault());
    public Thickness Padding { get => padding; init => padding = value; }
    public Color TrackColor { get => trackColor; init => trackColor = value; }
    public Color TrailColor { get => trailColor; init => trailColor = value; }
    public Color PausedTrailColor { get => pausedTrailColor; init => pausedTrailColor = value; }
    public Color WarningTrailColor { get => warningTrailColor; init => warningTrailColor = value; }
    /// <summary>
    /// Unlike the other properties, width and height are kept through the base class's GetNullable
    /// and SetNullable under the property name rather than in a field here. They read back as 0f
    /// when no value was set. Equals, GetHashCode and the copy constructor below use only the five
    /// fields, so these two take part in them only as far as the base class's own members do.
    /// </summary>
    public float DefaultWidth { get => GetNullable<float>(nameof(DefaultWidth), 0f); init => SetNullable(nameof(DefaultWidth), value); }
    public float DefaultHeight { get => GetNullable<float>(nameof(DefaultHeight), 0f); init => SetNullable(nameof(DefaultHeight), value); }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("ProgressTimerVariables");
        builder.Append(" { ");
        // PrintMembers here always returns true, so the output always closes with a space before
        // the brace, for example ending in "DefaultHeight = 0 }" when no height was set.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // The separator is added only when the base printed something, so the member list never
        // begins with a stray comma.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("Padding = ");
        builder.Append(Padding.ToString());
        builder.Append(", TrackColor = ");
        builder.Append(TrackColor.ToString());
        builder.Append(", TrailColor = ");
        builder.Append(TrailColor.ToString());
        builder.Append(", PausedTrailColor = ");
        builder.Append(PausedTrailColor.ToString());
        builder.Append(", WarningTrailColor = ");
        builder.Append(WarningTrailColor.ToString());
        builder.Append(", DefaultWidth = ");
        builder.Append(DefaultWidth.ToString());
        builder.Append(", DefaultHeight = ");
        builder.Append(DefaultHeight.ToString());
        return true;
    }

    /// <summary>
    /// Starts from the base hash and folds in each field's hash in declaration order, multiplying
    /// the running value by -1521134295 and adding the next hash. With a base hash of 1 and a
    /// padding hash of 0, the first step gives -1521134295. It uses the same fields as Equals, so
    /// equal records get equal hashes.
    /// </summary>
    public override int GetHashCode() => ((((base.GetHashCode() * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.padding)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.trackColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.trailColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.pausedTrailColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.warningTrailColor);
    /// <summary>
    /// Returns true at once when both are the same reference. Otherwise base.Equals must hold
    /// first, and the &amp;&amp; chain stops at the first field that differs.
    /// </summary>
    public virtual Boolean Equals(ProgressTimerVariables other) => (object)this == other || base.Equals(other) && EqualityComparer<Thickness>.Default.Equals(this.padding, other.padding) && EqualityComparer<Color>.Default.Equals(this.trackColor, other.trackColor) && EqualityComparer<Color>.Default.Equals(this.trailColor, other.trailColor) && EqualityComparer<Color>.Default.Equals(this.pausedTrailColor, other.pausedTrailColor) && EqualityComparer<Color>.Default.Equals(this.warningTrailColor, other.warningTrailColor);
    /// <summary>
    /// With expressions copy through this constructor. The base copies its state first, then the
    /// five fields are assigned, so a field added to the record but not copied here would hold its
    /// default value in every copy.
    /// </summary>
    protected ProgressTimerVariables(ProgressTimerVariables original) : base(original)
    {
        this.padding = original.padding;
        this.trackColor = original.trackColor;
        this.trailColor = original.trailColor;
        this.pausedTrailColor = original.pausedTrailColor;
        this.warningTrailColor = original.warningTrailColor;
    }
    public ProgressTimerVariables() : base()
    {
    }
}
