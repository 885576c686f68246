using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Represents the variables of <see cref="DrawerItem"/>.
/// </summary>
public record DrawerItemVariables : Variables, IClickableVariables
{
    /// <summary>
    /// Backs Default. It is cached on the first read from
    /// MaterialComponentVariables.DrawerItemDefault, and later reads return that same instance.
    /// </summary>
    private static DrawerItemVariables? s_default;

    /// <inheritdoc/>
    protected override System.Type EqualityContract
    {
        get => typeof(DrawerItemVariables);
    }

    /// <summary>
    /// Gets the default variables.
    /// </summary>
    public static DrawerItemVariables Default => s_default ??= MaterialComponentVariables.DrawerItemDefault;

    ///<inheritdoc/>
    public UIAttachable TouchEffect { get; init; }

    /// <summary>
    /// Gets the border radius of this <see
    /// cref="DrawerItem"/>.
    /// </summary>
    public CornerRadius CornerRadius { get; init; }

    /// <summary>
    /// Gets the padding of this <see cref="DrawerItem"/>.
    /// </summary>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Gets the background color of this <see cref="DrawerItem"/>.
    /// </summary>
    public Color BackgroundColor { get; init; }

    /// <summary>
    /// Gets the background color of this <see cref="DrawerItem"/> when it is
    /// selected.
    /// </summary>
    public Color SelectedBackgroundColor { get; init; }

    /// <summary>
    /// Gets the font size of the text of this <see
    /// cref="DrawerItem"/>.
    /// </summary>
    public float FontSize { get; init; }

    /// <summary>
    /// Gets the font family of the text of this <see cref="DrawerItem"/>.
    /// </summary>
    public string FontFamily { get; init; }

    /// <summary>
    /// Gets the font family of the text of this <see
    /// cref="DrawerItem"/> when it is selected.
    /// </summary>
    public string SelectedFontFamily { get; init; }

    /// <summary>
    /// Gets the color of the text of this <see cref="DrawerItem"/>.
    /// </summary>
    public Color TextColor { get; init; }

    /// <inheritdoc/>
    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("DrawerItemVariables");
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

        // TouchEffect is appended as an object: its ToString() text, or nothing when null.
        builder.Append("TouchEffect = "); builder.Append(TouchEffect);
        builder.Append(", CornerRadius = "); builder.Append(CornerRadius.ToString());
        builder.Append(", Padding = "); builder.Append(Padding.ToString());
        builder.Append(", BackgroundColor = "); builder.Append(BackgroundColor.ToString());
        builder.Append(", SelectedBackgroundColor = "); builder.Append(SelectedBackgroundColor.ToString());
        builder.Append(", FontSize = "); builder.Append(FontSize.ToString());
        builder.Append(", FontFamily = "); builder.Append(FontFamily);
        builder.Append(", SelectedFontFamily = "); builder.Append(SelectedFontFamily);
        builder.Append(", TextColor = "); builder.Append(TextColor.ToString());
        return true;
    }

    /// <inheritdoc/>
    public override int GetHashCode()
    {
        // TouchEffect hashes through UIAttachable's own GetHashCode. Unless that type defines
        // value equality, two distinct effect instances make otherwise identical variables
        // unequal.
        return ((((((((base.GetHashCode() * -1521134295 + EqualityComparer<UIAttachable>.Default.GetHashCode(TouchEffect)) * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(CornerRadius)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(Padding)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(BackgroundColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(SelectedBackgroundColor)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(FontSize)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FontFamily)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(SelectedFontFamily)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(TextColor);
    }

    /// <inheritdoc/>
    public virtual bool Equals(DrawerItemVariables? other)
    {
        // base.Equals must reject null and a differing EqualityContract before other's members are
        // read.
        return (object)this == other || (base.Equals(other) && EqualityComparer<UIAttachable>.Default.Equals(TouchEffect, other.TouchEffect) && EqualityComparer<CornerRadius>.Default.Equals(CornerRadius, other.CornerRadius) && EqualityComparer<Thickness>.Default.Equals(Padding, other.Padding) && EqualityComparer<Color>.Default.Equals(BackgroundColor, other.BackgroundColor) && EqualityComparer<Color>.Default.Equals(SelectedBackgroundColor, other.SelectedBackgroundColor) && EqualityComparer<float>.Default.Equals(FontSize, other.FontSize) && EqualityComparer<string>.Default.Equals(FontFamily, other.FontFamily) && EqualityComparer<string>.Default.Equals(SelectedFontFamily, other.SelectedFontFamily) && EqualityComparer<Color>.Default.Equals(TextColor, other.TextColor));
    }

    /// <inheritdoc/>
    protected DrawerItemVariables(DrawerItemVariables original) : base(original)
    {
        // The copy shares the original's TouchEffect instance. Copying never runs the public
        // constructor, so SelectedBackgroundColor comes from the original, not Color.Default.
        TouchEffect = original.TouchEffect;
        CornerRadius = original.CornerRadius;
        Padding = original.Padding;
        BackgroundColor = original.BackgroundColor;
        SelectedBackgroundColor = original.SelectedBackgroundColor;
        FontSize = original.FontSize;
        FontFamily = original.FontFamily;
        SelectedFontFamily = original.SelectedFontFamily;
        TextColor = original.TextColor;
    }

    /// <inheritdoc/>
    public DrawerItemVariables() : base()
    {
        // This runs before object initializers, so an init value for SelectedBackgroundColor
        // overrides it. Every other property starts at its type's default.
        this.SelectedBackgroundColor = Color.Default;
    }
}
