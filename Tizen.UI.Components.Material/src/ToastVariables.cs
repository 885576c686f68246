namespace Tizen.UI.Components.Material;

/// <summary>
/// Provides a set of properties used by <see cref="Toast"/> instances.
/// </summary>
/// <since_tizen> 12 </since_tizen>
public record ToastVariables : Variables
{
    /// <summary>
    /// Cache for Default. It stays null until the first read, then keeps the instance
    /// MaterialComponentVariables.ToastDefault returned at that moment.
    /// </summary>
    private static ToastVariables? _default = null;

    /// <summary>
    /// Gets the default values for properties of <see cref="ToastVariables"/> instances.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public static ToastVariables Default => _default ?? (_default = MaterialComponentVariables.ToastDefault);

    /// <summary>
    /// Reporting this exact type keeps a ToastVariables unequal to a derived record that holds the
    /// same values.
    /// </summary>
    protected override Type EqualityContract => typeof(ToastVariables);

    /// <summary>
    /// Gets the maximum width of the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float MaximumWidth { get; init; }

    /// <summary>
    /// Gets the maximum height of the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float MaximumHeight { get; init; }

    /// <summary>
    /// Gets the bottom offset of the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float BottomOffset { get; init; }

    /// <summary>
    /// Gets the corner radius for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public CornerRadius CornerRadius { get; init; }

    /// <summary>
    /// Gets the padding for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Gets the background color for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Color BackgroundColor { get; init; }

    /// <summary>
    /// Gets the shadows for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public IEnumerable<Shadow>? UnderShadows { get; init; }

    /// <summary>
    /// Gets the item spacing for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float ItemSpacing { get; init; }

    /// <summary>
    /// Gets the text color for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Color TextColor { get; init; }

    /// <summary>
    /// Gets the font size for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float FontSize { get; init; }

    /// <summary>
    /// Gets the font family for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public string? FontFamily { get; init; }

    /// <summary>
    /// Gets the icon width for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float IconWidth { get; init; }

    /// <summary>
    /// Gets the icon height for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public float IconHeight { get; init; }

    /// <summary>
    /// Gets the icon corner radius for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public CornerRadius IconCornerRadius { get; init; }

    /// <summary>
    /// Gets the icon multiplied color for the toast.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public Color IconMultipliedColor { get; init; } = Color.White;

    /// <summary>
    /// Returns a string that represents this <see cref="ToastVariables"/> with the values of all its properties.
    /// </summary>
    /// <since_tizen> 12 </since_tizen>
    public override string ToString()
    {
        var builder = new System.Text.StringBuilder();
        builder.Append("ToastVariables");
        builder.Append(" { ");
        // Output reads "ToastVariables { Name = value, ... }". The trailing space is added only
        // when PrintMembers reports that it wrote members, which it always does here.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }


    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
        // Base members print first. The comma is added only when the base wrote something.
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append($"{nameof(MaximumWidth)}");
        builder.Append(" = ");
        builder.Append(MaximumWidth.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(MaximumHeight)}");
        builder.Append(" = ");
        builder.Append(MaximumHeight.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(BottomOffset)}");
        builder.Append(" = ");
        builder.Append(BottomOffset.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(CornerRadius)}");
        builder.Append(" = ");
        builder.Append(CornerRadius.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(Padding)}");
        builder.Append(" = ");
        builder.Append(Padding.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(BackgroundColor)}");
        builder.Append(" = ");
        builder.Append(BackgroundColor.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(UnderShadows)}");
        builder.Append(" = ");
        // The object overload prints the collection's own ToString, which for arrays and List<T>
        // is the type name rather than the shadows. A null collection prints nothing.
        builder.Append(UnderShadows);
        builder.Append(", ");

        builder.Append($"{nameof(ItemSpacing)}");
        builder.Append(" = ");
        builder.Append(ItemSpacing.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(TextColor)}");
        builder.Append(" = ");
        builder.Append(TextColor.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(FontSize)}");
        builder.Append(" = ");
        builder.Append(FontSize.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(FontFamily)}");
        builder.Append(" = ");
        builder.Append((object?)FontFamily);
        builder.Append(", ");

        builder.Append($"{nameof(IconWidth)}");
        builder.Append(" = ");
        builder.Append(IconWidth.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(IconHeight)}");
        builder.Append(" = ");
        builder.Append(IconHeight.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(IconCornerRadius)}");
        builder.Append(" = ");
        builder.Append(IconCornerRadius.ToString());
        builder.Append(", ");

        builder.Append($"{nameof(IconMultipliedColor)}");
        builder.Append(" = ");
        builder.Append(IconMultipliedColor.ToString());

        return true;
    }

    public override int GetHashCode()
    {
        // The members here must match those compared in Equals. Each step multiplies the running
        // value by -1521134295 and adds the next member's hash. UnderShadows contributes the hash
        // of the collection object, so for arrays and List<T> it depends on the instance, not on
        // its contents.
        return ((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<float>.Default.GetHashCode(MaximumWidth)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(MaximumHeight)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(BottomOffset)) * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(CornerRadius)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(Padding)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(BackgroundColor)) * -1521134295 + EqualityComparer<IEnumerable<Shadow>?>.Default.GetHashCode(UnderShadows)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(ItemSpacing)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(TextColor)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(FontSize)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FontFamily)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(IconWidth)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(IconHeight)) * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(IconCornerRadius)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(IconMultipliedColor);
    }

    public virtual bool Equals(ToastVariables? other)
    {
        // other is read only after base.Equals(other) returns true, so that call must return false
        // for null. UnderShadows is compared by the default Equals of its runtime type, which for
        // arrays and List<T> is reference identity. Two toasts holding equal shadows in separate
        // collections are therefore unequal. Float members compare through float.Equals, so NaN
        // matches NaN.
        return ((object)this == other || (base.Equals(other) && EqualityComparer<float>.Default.Equals(MaximumWidth, other.MaximumWidth) && EqualityComparer<float>.Default.Equals(MaximumHeight, other.MaximumHeight) && EqualityComparer<float>.Default.Equals(BottomOffset, other.BottomOffset) && EqualityComparer<CornerRadius>.Default.Equals(CornerRadius, other.CornerRadius) && EqualityComparer<Thickness>.Default.Equals(Padding, other.Padding) && EqualityComparer<Color>.Default.Equals(BackgroundColor, other.BackgroundColor) && EqualityComparer<IEnumerable<Shadow>?>.Default.Equals(UnderShadows, other.UnderShadows) && EqualityComparer<float>.Default.Equals(ItemSpacing, other.ItemSpacing) && EqualityComparer<Color>.Default.Equals(TextColor, other.TextColor) && EqualityComparer<float>.Default.Equals(FontSize, other.FontSize) && EqualityComparer<string?>.Default.Equals(FontFamily, other.FontFamily) && EqualityComparer<float>.Default.Equals(IconWidth, other.IconWidth) && EqualityComparer<float>.Default.Equals(IconHeight, other.IconHeight) && EqualityComparer<CornerRadius>.Default.Equals(IconCornerRadius, other.IconCornerRadius) && EqualityComparer<Color>.Default.Equals(IconMultipliedColor, other.IconMultipliedColor)));
    }

    /// <summary>
    /// With-expressions build their copies through this constructor. Every init property must be
    /// assigned here, or the copy falls back to that property's initializer or default value.
    /// </summary>
    protected ToastVariables(ToastVariables original) : base(original)
    {
        MaximumWidth = original.MaximumWidth;
        MaximumHeight = original.MaximumHeight;
        BottomOffset = original.BottomOffset;
        CornerRadius = original.CornerRadius;
        Padding = original.Padding;
        BackgroundColor = original.BackgroundColor;
        // The copy shares the same collection as the original, so changing a mutable collection
        // affects both.
        UnderShadows = original.UnderShadows;
        ItemSpacing = original.ItemSpacing;
        TextColor = original.TextColor;
        FontSize = original.FontSize;
        FontFamily = original.FontFamily;
        IconWidth = original.IconWidth;
        IconHeight = original.IconHeight;
        IconCornerRadius = original.IconCornerRadius;
        IconMultipliedColor = original.IconMultipliedColor;
    }

    /// <summary>
    /// A new instance starts with IconMultipliedColor set to White and UnderShadows set to null.
    /// Every other member declared here is zero or null until it is set.
    /// </summary>
    public ToastVariables()
    {
    }
}
