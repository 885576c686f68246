using System.Linq;
using System.Text;
using Tizen.UI;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Represents the variables used to customize the appearance and behavior of a tab bar component.
    /// </summary>
    public record TabBarVariables : Variables
    {
        /// <summary>
        /// Default and BottomBar are cached separately. Default comes from
        /// MaterialComponentVariables.TabBarDefault, and BottomBar from
        /// Current.CreateTabBarBottom().
        /// </summary>
        static TabBarVariables? s_default;
        /// <summary>
        /// Created on the first read of BottomBar and reused afterwards. Later results of Current
        /// do not replace it.
        /// </summary>
        static TabBarVariables? s_bottomBar;

        /// <summary>
        /// Gets the padding of the tab bar.
        /// </summary>
        public Thickness Padding { get; init; }

        /// <summary>
        /// Gets the spacing between items in the tab bar.
        /// </summary>
        public float ItemSpacing { get; init; }

        /// <summary>
        /// Gets the background color of the tab bar.
        /// </summary>
        public Color BackgroundColor { get; init; }

        /// <summary>
        /// Gets the default height of the tab bar.
        ///</summary>
        public float DefaultHeight
        {
            // Kept in the base class's named-value storage under the property name rather than in
            // a backing field.
            get => GetNullable<float>(nameof(DefaultHeight), 0f);
            init => SetNullable(nameof(DefaultHeight), value);
        }

        /// <summary>
        /// Gets the width of the top borderline.
        /// </summary>
        public float TopBorderlineWidth { get; init; }

        /// <summary>
        /// Gets the color of the top borderline.
        /// </summary>
        public Color TopBorderlineColor { get; init; } = Color.Default;

        /// <summary>
        /// Gets the width of the Bottom borderline.
        /// </summary>
        public float BottomBorderlineWidth { get; init; }

        /// <summary>
        /// Gets the color of the Bottom borderline.
        /// </summary>
        public Color BottomBorderlineColor { get; init; } = Color.Default;

        /// <summary>
        /// Gets the default instance of the TabBarVariables class.
        /// </summary>
        public static TabBarVariables Default => s_default ??= MaterialComponentVariables.TabBarDefault;

        /// <summary>
        /// Gets the bottom bar variables.
        /// </summary>
        public static TabBarVariables BottomBar => s_bottomBar ??= MaterialComponentVariables.Current.CreateTabBarBottom();

        /// <inheritdoc/>
        public override string ToString()
        {
            StringBuilder stringBuilder = new();
            stringBuilder.Append(nameof(TabBarVariables));
            stringBuilder.Append(" { ");

            // Output reads like "TabBarVariables { Padding = ..., ItemSpacing = 8, ...,
            // BottomBorderlineColor = ... }".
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
            // Base members come first, with ", " added only when the base wrote any.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(Padding)} = ");
            builder.Append(Padding.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(ItemSpacing)} = ");
            builder.Append(ItemSpacing.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(BackgroundColor)} = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(DefaultHeight)} = ");
            builder.Append(DefaultHeight.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TopBorderlineWidth)} = ");
            builder.Append(TopBorderlineWidth.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(TopBorderlineColor)} = ");
            builder.Append(TopBorderlineColor.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(BottomBorderlineWidth)} = ");
            builder.Append(BottomBorderlineWidth.ToString());
            builder.Append(", ");

            // BottomBorderlineColor is the last member, so no separator follows it.
            builder.Append($"{nameof(BottomBorderlineColor)} = ");
            builder.Append(BottomBorderlineColor.ToString());
            // Always true, so ToString adds the space before the closing brace.
            return true;
        }
    }
}
