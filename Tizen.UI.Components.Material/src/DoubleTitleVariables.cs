using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents the variables of <see cref="DoubleTitle"/>.
/// </summary>
public record DoubleTitleVariables : Variables
{
    /// <summary>
    /// Backs Default. It is cached on the first read from
    /// MaterialComponentVariables.DoubleTitleDefault, and later reads return that same instance.
    /// </summary>
    private static DoubleTitleVariables? s_default;

    /// <inheritdoc/>
    protected override System.Type EqualityContract
    {
        // Record equality compares this, so a DoubleTitleVariables never equals another variables
        // type with matching values.
        get => typeof(DoubleTitleVariables);
    }

    /// <summary>
    /// Gets the default variables.
    /// </summary>
    public static DoubleTitleVariables Default => s_default ??= MaterialComponentVariables.DoubleTitleDefault;

    /// <summary>
    /// Gets the padding of the <see cref="DoubleTitle"/>.
    /// </summary>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Gets the space between title and subtitle.
    /// </summary>
    public float ItemSpacing { get; init; }

    /// <summary>
    /// Gets the <see cref="Color"/> of the title text.
    /// </summary>
    public Color TitleColor { get; init; }

    /// <summary>
    /// Gets the default font family of title text.
    /// </summary>
    public string TitleFontFamily { get; init; }

    /// <summary>
    /// Gets the default font size of title text.
    /// </summary>
    public float TitleFontSize { get; init; }

    /// <summary>
    /// Gets the title text over flow.
    /// </summary>
    public TextOverflow TitleTextOverflow { get; init; }

    /// <summary>
    /// Gets the <see cref="Color"/> of the subtitle text.
    /// </summary>
    public Color SubtitleColor { get; init; }

    /// <summary>
    /// Gets the default font family of subtitle text.
    /// </summary>
    public string SubtitleFontFamily { get; init; }

    /// <summary>
    /// Gets the default font size of subtitle text.
    /// </summary>
    public float SubtitleFontSize { get; init; }

    /// <summary>
    /// Gets the subtitle text over flow.
    /// </summary>
    public TextOverflow SubtitleTextOverflow { get; init; }

    /// <inheritdoc/>
    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("DoubleTitleVariables");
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
            builder.Append(", ");
        }

        builder.Append("Padding = "); builder.Append(Padding.ToString());
        builder.Append(", ItemSpacing = "); builder.Append(ItemSpacing.ToString());
        builder.Append(", TitleColor = "); builder.Append(TitleColor.ToString());
        // A null font family appends nothing, leaving an empty value after the equals sign.
        builder.Append(", TitleFontFamily = "); builder.Append(TitleFontFamily);
        builder.Append(", TitleFontSize = "); builder.Append(TitleFontSize.ToString());
        // Enum ToString gives the member name, or the number for a value with no named member.
        builder.Append(", TitleTextOverflow = "); builder.Append(TitleTextOverflow.ToString());
        builder.Append(", SubtitleColor = "); builder.Append(SubtitleColor.ToString());
        builder.Append(", SubtitleFontFamily = "); builder.Append(SubtitleFontFamily);
        builder.Append(", SubtitleFontSize = "); builder.Append(SubtitleFontSize.ToString());
        builder.Append(", SubtitleTextOverflow = "); builder.Append(SubtitleTextOverflow.ToString());
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // Folds the members in the same order Equals compares them. A null font family hashes to 0
        // instead of throwing.
        return (((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(Padding)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(ItemSpacing)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(TitleColor)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TitleFontFamily)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(TitleFontSize)) * -1521134295 + EqualityComparer<TextOverflow>.Default.GetHashCode(TitleTextOverflow)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(SubtitleColor)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SubtitleFontFamily)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(SubtitleFontSize)) * -1521134295 + EqualityComparer<TextOverflow>.Default.GetHashCode(SubtitleTextOverflow);
    }

    /// <inheritdoc/>
    public virtual bool Equals(DoubleTitleVariables? other)
    {
        // Font families compare ordinally and case-sensitively, so "A" and "a" make two instances
        // unequal. Float members use float.Equals, under which NaN equals NaN.
        return (object)this == other || (base.Equals(other) && EqualityComparer<Thickness>.Default.Equals(Padding, other.Padding) && EqualityComparer<float>.Default.Equals(ItemSpacing, other.ItemSpacing) && EqualityComparer<Color>.Default.Equals(TitleColor, other.TitleColor) && EqualityComparer<string>.Default.Equals(TitleFontFamily, other.TitleFontFamily) && EqualityComparer<float>.Default.Equals(TitleFontSize, other.TitleFontSize) && EqualityComparer<TextOverflow>.Default.Equals(TitleTextOverflow, other.TitleTextOverflow) && EqualityComparer<Color>.Default.Equals(SubtitleColor, other.SubtitleColor) && EqualityComparer<string>.Default.Equals(SubtitleFontFamily, other.SubtitleFontFamily) && EqualityComparer<float>.Default.Equals(SubtitleFontSize, other.SubtitleFontSize) && EqualityComparer<TextOverflow>.Default.Equals(SubtitleTextOverflow, other.SubtitleTextOverflow));
    }

    /// <inheritdoc/>
    protected DoubleTitleVariables(DoubleTitleVariables original) : base(original)
    {
        // Called by `with`. The font family strings are shared by reference with the original
        // rather than rebuilt.
        Padding = original.Padding;
        ItemSpacing = original.ItemSpacing;
        TitleColor = original.TitleColor;
        TitleFontFamily = original.TitleFontFamily;
        TitleFontSize = original.TitleFontSize;
        TitleTextOverflow = original.TitleTextOverflow;
        SubtitleColor = original.SubtitleColor;
        SubtitleFontFamily = original.SubtitleFontFamily;
        SubtitleFontSize = original.SubtitleFontSize;
        SubtitleTextOverflow = original.SubtitleTextOverflow;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DoubleTitleVariables"/> class.
    /// </summary>
    public DoubleTitleVariables()
    {
    }
}
