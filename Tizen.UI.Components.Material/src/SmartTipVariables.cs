using System;
using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

public record SmartTipVariables : SmartTipViewVariables
{
    /// <summary>
    /// Caches for the two presets. Each stays null until its property is first read.
    /// </summary>
    private static SmartTipVariables s_lightGray = null;
    private static SmartTipVariables s_darkGray = null;
    private readonly string fontFamily;
    private readonly float fontSize;
    private readonly Color textColor;
    private readonly Thickness contentPadding;

    protected override Type EqualityContract => typeof(SmartTipVariables);
    /// <summary>
    /// Default and LightGray return the same cached instance, so they are reference-equal once
    /// either has been read.
    /// </summary>
    public static SmartTipVariables Default => LightGray;
    public static SmartTipVariables LightGray => s_lightGray ?? (s_lightGray = MaterialComponentVariables.Current.CreateSmartTipDefault());
    public static SmartTipVariables DarkGray => s_darkGray ?? (s_darkGray = MaterialComponentVariables.Current.CreateSmartTipDarkGray());
    public string FontFamily { get => fontFamily; init => fontFamily = value; }
    public float FontSize { get => fontSize; init => fontSize = value; }
    public Color TextColor { get => textColor; init => textColor = value; }
    public Thickness ContentPadding { get => contentPadding; init => contentPadding = value; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("SmartTipVariables");
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append("FontFamily = ");
        // A null FontFamily appends nothing, which leaves "FontFamily = ," in the output.
        builder.Append(FontFamily);
        builder.Append(", FontSize = ");
        builder.Append(FontSize.ToString());
        builder.Append(", TextColor = ");
        builder.Append(TextColor.ToString());
        builder.Append(", ContentPadding = ");
        builder.Append(ContentPadding.ToString());
        return true;
    }

    /// <summary>
    /// A null fontFamily hashes to 0 through EqualityComparer&lt;string&gt;.Default, so hashing
    /// does not throw on it.
    /// </summary>
    public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.fontFamily)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.fontSize)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.textColor)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.contentPadding);
    /// <summary>
    /// Font families are compared ordinally and case-sensitively, so names that differ only in
    /// letter case make the records unequal.
    /// </summary>
    public virtual Boolean Equals(SmartTipVariables other) => (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.fontFamily, other.fontFamily) && EqualityComparer<float>.Default.Equals(this.fontSize, other.fontSize) && EqualityComparer<Color>.Default.Equals(this.textColor, other.textColor) && EqualityComparer<Thickness>.Default.Equals(this.contentPadding, other.contentPadding);
    /// <summary>
    /// Runs the SmartTipViewVariables copy first, then copies the four text fields. Strings are
    /// immutable, so sharing fontFamily between copies is harmless.
    /// </summary>
    protected SmartTipVariables(SmartTipVariables original) : base(original)
    {
        this.fontFamily = original.fontFamily;
        this.fontSize = original.fontSize;
        this.textColor = original.textColor;
        this.contentPadding = original.contentPadding;
    }
    public SmartTipVariables() : base()
    {
    }
}
