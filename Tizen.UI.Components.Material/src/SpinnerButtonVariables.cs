using System.Linq;
using System.Text;
using Tizen.UI;
using Tizen.UI.Components;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Immutable settings for the spinner button. Every member is init-only, so a variant is made
    /// by copying a preset with a `with` expression rather than by assigning to the shared
    /// instance.
    /// </summary>
    public record SpinnerButtonVariables : Variables, IClickableVariables
    {
        /// <summary>
        /// Filled on the first read of Default and returned from then on. Whatever
        /// MaterialComponentVariables.Current yields later does not reach a default that has
        /// already been read.
        /// </summary>
        static SpinnerButtonVariables s_default;

        /// <summary>
        ///Gets the minimum width. If an item is smaller than this, the measured value changes to this property value.
        ///</summary>
        public float MinimumWidth
        {
            // The four size limits are kept in the base class's named-value storage under their
            // property names, not in backing fields.
            get => GetNullable<float>(nameof(MinimumWidth), 0f);
            init => SetNullable(nameof(MinimumWidth), value);
        }

        /// <summary>
        /// Gets the minimum height. If an item is smaller than this, the measured value changes to this property value.
        /// </summary>
        public float MinimumHeight
        {
            get => GetNullable<float>(nameof(MinimumHeight), 0f);
            init => SetNullable(nameof(MinimumHeight), value);
        }

        /// <summary>
        /// Gets the maximum width. If an item is larger than this, the measured value changes to this property value.
        /// </summary>
        public float MaximumWidth
        {
            get => GetNullable<float>(nameof(MaximumWidth), 0f);
            init => SetNullable(nameof(MaximumWidth), value);
        }

        /// <summary>
        /// Gets the maximum height. If an item is larger than this, the measured value changes to this property value.
        /// </summary>
        public float MaximumHeight
        {
            get => GetNullable<float>(nameof(MaximumHeight), 0f);
            init => SetNullable(nameof(MaximumHeight), value);
        }

        /// <summary>
        /// Gets or sets the UIAttachable that represents the behaviors of a clickable view.
        /// </summary>
        public UIAttachable TouchEffect { get; init; }

        /// <summary>
        /// Gets the corner radius.
        /// </summary>
        public CornerRadius CornerRadius { get; init; }

        /// <summary>
        /// Gets the spacing between items.
        /// </summary>
        public float ItemSpacing { get; init; }

        /// <summary>
        /// Gets the padding.
        /// </summary>
        public Thickness Padding { get; init; }

        /// <summary>
        /// Gets the background color.
        /// </summary>
        public Color BackgroundColor { get; init; }

        /// <summary>
        /// Gets the text color.
        /// </summary>
        public Color TextColor { get; init; }

        /// <summary>
        /// Gets the font size.
        /// </summary>
        public float FontSize { get; init; }

        /// <summary>
        /// Gets the font family.
        /// </summary>
        public string FontFamily { get; init; }

        /// <summary>
        /// Gets the icon width.
        /// </summary>
        public float IconWidth { get; init; }

        /// <summary>
        /// Gets the icon height.
        /// </summary>
        public float IconHeight { get; init; }

        /// <summary>
        /// Gets the icon resource URL.
        /// </summary>
        public string IconResourceUrl { get; init; }

        /// <summary>
        /// Gets the icon multiplied color.
        /// </summary>
        public Color IconMultipliedColor { get; init; } = Color.White;

        /// <summary>
        /// Gets the default instance of the SpinnerButtonVariables class.
        /// </summary>
        public static SpinnerButtonVariables Default => s_default ??= MaterialComponentVariables.Current.CreateSpinnerButtonDefault();

        /// <inheritdoc/>
        public override string ToString()
        {
            // Gives the usual record shape, for example "SpinnerButtonVariables { MinimumWidth =
            // 48, MinimumHeight = 40, ..., IconMultipliedColor = ... }".
            StringBuilder stringBuilder = new();
            stringBuilder.Append(nameof(SpinnerButtonVariables));
            stringBuilder.Append(" { ");

            // The space before the closing brace is added only when members were written. With
            // none written, the result would be "SpinnerButtonVariables { }".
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
            // Base record members come first. The ", " separator follows only when the base wrote
            // something, so the list never starts with a comma.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(MinimumWidth)} = ");
            builder.Append(MinimumWidth.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(MinimumHeight)} = ");
            builder.Append(MinimumHeight.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(MaximumWidth)} = ");
            builder.Append(MaximumWidth.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(MaximumHeight)} = ");
            builder.Append(MaximumHeight.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TouchEffect)} = ");
            // Appended as an object, so a null effect writes nothing and leaves "TouchEffect = , "
            // in the output.
            builder.Append(TouchEffect);
            builder.Append(", ");

            builder.Append($"{nameof(CornerRadius)} = ");
            builder.Append(CornerRadius.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(ItemSpacing)} = ");
            builder.Append(ItemSpacing.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(Padding)} = ");
            builder.Append(Padding.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(BackgroundColor)} = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TextColor)} = ");
            builder.Append(TextColor.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(FontSize)} = ");
            builder.Append(FontSize.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(FontFamily)} = ");
            // A null font family likewise appends nothing after the "=".
            builder.Append(FontFamily);
            builder.Append(", ");

            builder.Append($"{nameof(IconWidth)} = ");
            builder.Append(IconWidth.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(IconHeight)} = ");
            builder.Append(IconHeight.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(IconResourceUrl)} = ");
            builder.Append(IconResourceUrl);
            builder.Append(", ");

            builder.Append($"{nameof(IconMultipliedColor)} = ");
            // The last member has no trailing separator; ToString supplies the space before "}".
            builder.Append(IconMultipliedColor.ToString());

            // Always true, because this type always writes its own members.
            return true;
        }
    }
}
