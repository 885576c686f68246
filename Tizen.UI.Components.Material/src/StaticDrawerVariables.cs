using System.Text;
using Tizen.UI;
using Tizen.UI.Components;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Represents the variables used to configure the appearance and layout of a static drawer in a Material UI component.
    /// </summary>
    public record StaticDrawerVariables : Variables
    {
        /// <summary>
        /// Filled on the first read of Default and reused afterwards. It is taken from
        /// MaterialComponentVariables.StaticDrawerDefault rather than built from Current.
        /// </summary>
        static StaticDrawerVariables? s_default;

        /// <summary>
        /// Gets or sets the background color of the drawer.
        /// </summary>
        public Color BackgroundColor { get; init; }

        /// <summary>
        /// Gets or sets the padding inside the drawer.
        /// </summary>
        public Thickness DrawerPadding { get; init; }

        /// <summary>
        /// Gets or sets the spacing between items in the drawer.
        /// </summary>
        public float DrawerItemSpacing { get; init; }

        /// <summary>
        /// Gets or sets the corner radius of the drawer.
        /// </summary>
        public CornerRadius DrawerCornerRadius { get; init; }

        /// <summary>
        /// Gets or sets the color of the drawer.
        /// </summary>
        public Color DrawerColor { get; init; }

        /// <summary>
        /// Gets or sets the ratio of the drawer.
        /// </summary>
        public float DrawerRatio { get; init; }

        /// <summary>
        /// Gets the default instance of the StaticDrawerVariables class.
        /// </summary>
        public static StaticDrawerVariables Default => s_default ??= MaterialComponentVariables.StaticDrawerDefault;

        /// <inheritdoc/>
        public override string ToString()
        {
            // Output reads like "StaticDrawerVariables { ..., BackgroundColor = ..., DrawerRatio =
            // 0.5 }".
            StringBuilder stringBuilder = new();
            stringBuilder.Append(nameof(StaticDrawerVariables));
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
            // Base members are listed first. The ", " separator follows only if the base wrote
            // any, so no leading comma appears.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append($"{nameof(BackgroundColor)} = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(DrawerPadding)} = ");
            builder.Append(DrawerPadding.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(DrawerItemSpacing)} = ");
            builder.Append(DrawerItemSpacing.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(DrawerCornerRadius)} = ");
            builder.Append(DrawerCornerRadius.ToString());
            builder.Append(", ");

            builder.Append($"{nameof(DrawerColor)} = ");
            builder.Append(DrawerColor.ToString());
            builder.Append(", ");

            // DrawerRatio is the last member and takes no trailing separator.
            builder.Append($"{nameof(DrawerRatio)} = ");
            builder.Append(DrawerRatio.ToString());
            // Returning true makes ToString add the space before the closing brace.
            return true;
        }
    }
}
