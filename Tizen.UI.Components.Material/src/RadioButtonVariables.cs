using System;
using System.Collections.Generic;
using System.Text;

namespace Tizen.UI.Components.Material;

public record RadioButtonVariables : Variables, IClickableVariables
{
    /// <summary>
    /// Caches behind Default and Ghost. Each is filled on its first read and kept afterwards.
    /// </summary>
    private static RadioButtonVariables s_default = null;
    private static RadioButtonVariables s_ghost = null;
    private readonly UIAttachable touchEffect;
    private readonly Thickness padding;
    private readonly float iconWidth;
    private readonly float iconHeight;
    private readonly Color iconColor;
    private readonly Color selectedIconColor;
    /// <summary>
    /// Factory that maps a RadioButtonVariables to a SelectableLottieImage. In this record it is
    /// only stored, copied, printed and compared as a delegate; it is never invoked here.
    /// </summary>
    private readonly Func<RadioButtonVariables, SelectableLottieImage> iconGenerator;

    protected override Type EqualityContract => typeof(RadioButtonVariables);
    /// <summary>
    /// Default takes the MaterialComponentVariables.RadioButtonDefault property, while Ghost calls
    /// CreateRadioButtonGhost on MaterialComponentVariables.Current, so the two presets come from
    /// different sources.
    /// </summary>
    public static RadioButtonVariables Default => s_default ?? (s_default = MaterialComponentVariables.RadioButtonDefault);
    public static RadioButtonVariables Ghost => s_ghost ?? (s_ghost = MaterialComponentVariables.Current.CreateRadioButtonGhost());
    public UIAttachable TouchEffect { get => touchEffect; init => touchEffect = value; }
    public Thickness Padding { get => padding; init => padding = value; }
    public float IconWidth { get => iconWidth; init => iconWidth = value; }
    public float IconHeight { get => iconHeight; init => iconHeight = value; }
    public Color IconColor { get => iconColor; init => iconColor = value; }
    public Color SelectedIconColor { get => selectedIconColor; init => selectedIconColor = value; }
    public Func<RadioButtonVariables, SelectableLottieImage> IconGenerator { get => iconGenerator; init => iconGenerator = value; }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append("RadioButtonVariables");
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
        builder.Append("TouchEffect = ");
        // TouchEffect and IconGenerator go through StringBuilder.Append(object). That call appends
        // nothing for null and otherwise appends the object's ToString, which for the delegate is
        // its type name.
        builder.Append(this.TouchEffect);
        builder.Append(", Padding = ");
        builder.Append(Padding.ToString());
        builder.Append(", IconWidth = ");
        builder.Append(IconWidth.ToString());
        builder.Append(", IconHeight = ");
        builder.Append(IconHeight.ToString());
        builder.Append(", IconColor = ");
        builder.Append(IconColor.ToString());
        builder.Append(", SelectedIconColor = ");
        builder.Append(SelectedIconColor.ToString());
        builder.Append(", IconGenerator = ");
        builder.Append(IconGenerator);
        return true;
    }

    /// <summary>
    /// Uses the same multiply-by-minus-1521134295-and-add fold as the other variable records, here
    /// over seven fields. EqualityComparer.Default yields 0 for a null touch effect or generator,
    /// so those fields may be null here without throwing.
    /// </summary>
    public override int GetHashCode() => ((((((base.GetHashCode() * -1521134295 + EqualityComparer<UIAttachable>.Default.GetHashCode(this.touchEffect)) * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.padding)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.iconWidth)) * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.iconHeight)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.iconColor)) * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.selectedIconColor)) * -1521134295 + EqualityComparer<Func<RadioButtonVariables, SelectableLottieImage>>.Default.GetHashCode(this.iconGenerator);
    /// <summary>
    /// The generator is compared by delegate equality. Two separately created delegates for the
    /// same method and target count as equal, while delegates to different methods do not, even if
    /// they behave alike.
    /// </summary>
    public virtual Boolean Equals(RadioButtonVariables other) => (object)this == other || base.Equals(other) && EqualityComparer<UIAttachable>.Default.Equals(this.touchEffect, other.touchEffect) && EqualityComparer<Thickness>.Default.Equals(this.padding, other.padding) && EqualityComparer<float>.Default.Equals(this.iconWidth, other.iconWidth) && EqualityComparer<float>.Default.Equals(this.iconHeight, other.iconHeight) && EqualityComparer<Color>.Default.Equals(this.iconColor, other.iconColor) && EqualityComparer<Color>.Default.Equals(this.selectedIconColor, other.selectedIconColor) && EqualityComparer<Func<RadioButtonVariables, SelectableLottieImage>>.Default.Equals(this.iconGenerator, other.iconGenerator);
    /// <summary>
    /// The base copies first, then each field is assigned. The generator delegate instance is
    /// therefore shared by the original and the copy.
    /// </summary>
    protected RadioButtonVariables(RadioButtonVariables original) : base(original)
    {
        this.touchEffect = original.touchEffect;
        this.padding = original.padding;
        this.iconWidth = original.iconWidth;
        this.iconHeight = original.iconHeight;
        this.iconColor = original.iconColor;
        this.selectedIconColor = original.selectedIconColor;
        this.iconGenerator = original.iconGenerator;
    }
    public RadioButtonVariables() : base()
    {
    }
}
