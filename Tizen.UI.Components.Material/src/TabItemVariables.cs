namespace Tizen.UI.Components.Material;

/// <summary>
/// Provides a set of properties used by <see cref="TabItem"/> instances.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public record TabItemVariables : Variables, IClickableVariables
{
    /// <summary>
    /// Cache for Default. It stays null until the first read, then keeps the instance
    /// MaterialComponentVariables.TabItemDefault returned at that moment, so later values from that
    /// member are not picked up.
    /// </summary>
    private static TabItemVariables? s_default = null;

    /// <summary>
    /// Gets the default values for properties of <see cref="TabItemVariables"/> instances.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public static TabItemVariables Default => s_default ?? (s_default = MaterialComponentVariables.TabItemDefault);
    /// <summary>
    /// Reporting this exact type keeps a TabItemVariables unequal to a derived record that holds
    /// the same values.
    /// </summary>
    protected override Type EqualityContract => typeof(TabItemVariables);

    /// <summary>
    /// Gets the touch effect for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public UIAttachable? TouchEffect { get; init; }

    /// <summary>
    /// Gets the spacing between the icon and text.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float ItemSpacing { get; init; }

    /// <summary>
    /// Gets the corner radius for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public CornerRadius CornerRadius { get; init; }

    /// <summary>
    /// Gets the padding for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Gets the default height for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float DefaultHeight { get => GetNullable<float>(nameof(DefaultHeight), 0); init => SetNullable(nameof(DefaultHeight), value); }

    /// <summary>
    /// Gets the background color for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Color BackgroundColor { get; init; }

    /// <summary>
    /// Gets the font size for the tab label.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float FontSize { get; init; }

    /// <summary>
    /// Gets the font family for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public string? FontFamily { get; init; }

    /// <summary>
    /// Gets the font family for the selected tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public string? SelectedFontFamily { get; init; }

    /// <summary>
    /// Gets the text color for the tab label.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Color TextColor { get; init; }

    /// <summary>
    /// Gets the icon width for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float IconWidth { get; init; }

    /// <summary>
    /// Gets the icon height for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float IconHeight { get; init; }

    /// <summary>
    /// Gets the icon multiplied color for the tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Color IconMultipliedColor { get; init; } = Color.White;

    /// <summary>
    /// Gets the icon multiplied color for the selected tab.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Color SelectedIconMultipliedColor { get; init; } = Color.Default;

    /// <summary>
    /// Gets the corner radius for the icon.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public CornerRadius IconCornerRadius { get; init; }

    /// <summary>
    /// Returns a string that represents this <see cref="TabItemVariables"/> with the values of all its properties.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("TabItemVariables");
        builder.Append(" { ");
        // Output reads "TabItemVariables { Name = value, ... }". The space before the closing
        // brace is added only when PrintMembers reports that it wrote members, which it always
        // does here.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // Base members print first. The comma is added only when the base wrote something, so the
        // text never starts with a separator.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }
        builder.Append($"{nameof(TouchEffect)}");
        builder.Append(" = ");
        // The cast selects the object overload, so a null TouchEffect prints nothing after "= ".
        // FontFamily and SelectedFontFamily below behave the same way.
        builder.Append(TouchEffect);
        builder.Append(", ");
        builder.Append($"{nameof(ItemSpacing)}");
        builder.Append(" = ");
        builder.Append(ItemSpacing.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(CornerRadius)}");
        builder.Append(" = ");
        builder.Append(CornerRadius.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(Padding)}");
        builder.Append(" = ");
        builder.Append(Padding.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(DefaultHeight)}");
        builder.Append(" = ");
        builder.Append(DefaultHeight.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(BackgroundColor)}");
        builder.Append(" = ");
        builder.Append(BackgroundColor.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(FontSize)}");
        builder.Append(" = ");
        builder.Append(FontSize.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(FontFamily)}");
        builder.Append(" = ");
        builder.Append((object?)FontFamily);
        builder.Append(", ");
        builder.Append($"{nameof(SelectedFontFamily)}");
        builder.Append(" = ");
        builder.Append((object?)SelectedFontFamily);
        builder.Append(", ");
        builder.Append($"{nameof(TextColor)}");
        builder.Append(" = ");
        builder.Append(TextColor.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(IconWidth)}");
        builder.Append(" = ");
        builder.Append(IconWidth.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(IconHeight)}");
        builder.Append(" = ");
        builder.Append(IconHeight.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(IconMultipliedColor)}");
        builder.Append(" = ");
        builder.Append(IconMultipliedColor.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(SelectedIconMultipliedColor)}");
        builder.Append(" = ");
        builder.Append(SelectedIconMultipliedColor.ToString());
        builder.Append(", ");
        builder.Append($"{nameof(IconCornerRadius)}");
        builder.Append(" = ");
        builder.Append(IconCornerRadius.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // The members here must match those compared in Equals so that equal instances hash alike.
        // Each step multiplies the running value by -1521134295 and adds the next member's hash.
        // For example, a base hash of 1 and a member hash of 2 give -1521134293. DefaultHeight is
        // not listed here because it is held through SetNullable rather than an auto-property.
        return (((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<UIAttachable?>.Default.GetHashCode(TouchEffect)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(ItemSpacing)) * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(CornerRadius)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(Padding)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(BackgroundColor)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(FontSize)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FontFamily)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(SelectedFontFamily)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(TextColor)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(IconWidth)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(IconHeight)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(IconMultipliedColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(SelectedIconMultipliedColor)) * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(IconCornerRadius);
    }

    public virtual bool Equals(TabItemVariables? other)
    {
        // other is read only after base.Equals(other) returns true, so that call must return false
        // for null. Float members go through float.Equals, so NaN matches NaN here, unlike with
        // ==.
        return (object)this == other || (base.Equals(other) && EqualityComparer<UIAttachable?>.Default.Equals(TouchEffect, other.TouchEffect) && EqualityComparer<float>.Default.Equals(ItemSpacing, other.ItemSpacing) && EqualityComparer<CornerRadius>.Default.Equals(CornerRadius, other.CornerRadius) && EqualityComparer<Thickness>.Default.Equals(Padding, other.Padding) && EqualityComparer<Color>.Default.Equals(BackgroundColor, other.BackgroundColor) && EqualityComparer<float>.Default.Equals(FontSize, other.FontSize) && EqualityComparer<string?>.Default.Equals(FontFamily, other.FontFamily) && EqualityComparer<string?>.Default.Equals(SelectedFontFamily, other.SelectedFontFamily) && EqualityComparer<Color>.Default.Equals(TextColor, other.TextColor) && EqualityComparer<float>.Default.Equals(IconWidth, other.IconWidth) && EqualityComparer<float>.Default.Equals(IconHeight, other.IconHeight) && EqualityComparer<Color>.Default.Equals(IconMultipliedColor, other.IconMultipliedColor) && EqualityComparer<Color>.Default.Equals(SelectedIconMultipliedColor, other.SelectedIconMultipliedColor) && EqualityComparer<CornerRadius>.Default.Equals(IconCornerRadius, other.IconCornerRadius));
    }

    /// <summary>
    /// With-expressions build their copies through this constructor. Every init property must be
    /// assigned here, or the copy falls back to that property's initializer or default value.
    /// Reference members such as TouchEffect are shared with the original, not cloned.
    /// </summary>
    protected TabItemVariables(TabItemVariables original) : base(original)
    {
        TouchEffect = original.TouchEffect;
        ItemSpacing = original.ItemSpacing;
        CornerRadius = original.CornerRadius;
        Padding = original.Padding;
        BackgroundColor = original.BackgroundColor;
        FontSize = original.FontSize;
        FontFamily = original.FontFamily;
        SelectedFontFamily = original.SelectedFontFamily;
        TextColor = original.TextColor;
        IconWidth = original.IconWidth;
        IconHeight = original.IconHeight;
        IconMultipliedColor = original.IconMultipliedColor;
        SelectedIconMultipliedColor = original.SelectedIconMultipliedColor;
        IconCornerRadius = original.IconCornerRadius;
    }

    /// <summary>
    /// A new instance starts with IconMultipliedColor set to White and SelectedIconMultipliedColor
    /// set to Color.Default. Every other member declared here is zero or null until it is set.
    /// </summary>
    public TabItemVariables()
    {
    }
}
