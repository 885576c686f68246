using System;
using System.Diagnostics.CodeAnalysis;
using Tizen.UI.Primitives2D;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// It defines the variables for the <see cref="DropdownList"/> component.
    /// </summary>
    public record DropdownListVariables : Variables
    {
        /// <summary>
        /// Filled from MaterialComponentVariables.Current on the first read of Default and reused
        /// after that. The shown code never clears it.
        /// </summary>
        private static DropdownListVariables? s_default;

        /// <inheritdoc/>
        [NotNull]
        protected override Type EqualityContract => typeof(DropdownListVariables);

        /// <summary>
        /// The default value of this class.
        /// </summary>
        [NotNull]
        public static DropdownListVariables Default => s_default ?? (s_default = MaterialComponentVariables.Current.CreateDropdownListDefault());

        /// <summary>
        /// The background color
        /// </summary>
        public Color BackgroundColor { get; init; }

        /// <summary>
        /// The padding of contents
        /// </summary>
        public Thickness Padding { get; init; }

        /// <summary>
        /// The default width
        /// </summary>
        public float DefaultWidth { get; init; } = -1;

        /// <summary>
        /// The minimum width
        /// </summary>
        public float MinimumWidth { get; init; }

        /// <summary>
        /// The maximum width
        /// </summary>
        public float MaximumWidth { get; init; } = float.PositiveInfinity;

        /// <summary>
        /// The corner radius
        /// </summary>
        public CornerRadius CornerRadius { get; init; }

        /// <summary>
        /// The background blur radius
        /// </summary>
        public float BackgroundBlur
        {
            // Stored in the base class's named store instead of a backing field, with 0 passed as
            // the fallback. The key string must stay identical in the getter and init.
            get => GetNullable("BackgroundBlur", 0f);
            init => SetNullable("BackgroundBlur", value);
        }

        /// <summary>
        /// The down shadows
        /// </summary>
        public System.Collections.Generic.IList<Shadow>? UnderShadows { get; init; }

        /// <summary>
        /// The scrim color
        /// </summary>
        public Color ScrimColor { get; init; } = Color.Default;

        /// <summary>
        /// The scrim blur radius
        /// </summary>
        public float ScrimBlur { get; init; }

        /// <summary>
        /// The padding of layout boundary
        /// </summary>
        public Thickness BoundaryPadding { get; init; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Same layout as the item record, e.g. "DropdownListVariables { BackgroundColor = ...,
            // BoundaryPadding = ... }".
            var builder = new System.Text.StringBuilder();
            builder.Append(nameof(DropdownListVariables));
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }

            builder.Append('}');
            return builder.ToString();
        }

        /// <inheritdoc/>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            // The comma is added only when the base wrote members, so the text never starts with
            // ", ".
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("BackgroundColor = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", Padding = ");
            builder.Append(Padding.ToString());
            builder.Append(", DefaultWidth = ");
            builder.Append(DefaultWidth.ToString());
            builder.Append(", MinimumWidth = ");
            builder.Append(MinimumWidth.ToString());
            builder.Append(", MaximumWidth = ");
            // With the default of PositiveInfinity, this prints the infinity symbol rather than a
            // number.
            builder.Append(MaximumWidth.ToString());
            builder.Append(", CornerRadius = ");
            builder.Append(CornerRadius.ToString());
            builder.Append(", BackgroundBlur = ");
            builder.Append(BackgroundBlur.ToString());
            builder.Append(", UnderShadows = ");
            // Append(object) uses the list's own ToString, which for List<T> is its type name, not
            // the shadows. A null list prints nothing.
            builder.Append(UnderShadows);
            builder.Append(", ScrimColor = ");
            builder.Append(ScrimColor.ToString());
            builder.Append(", ScrimBlur = ");
            builder.Append(ScrimBlur.ToString());
            builder.Append(", BoundaryPadding = ");
            builder.Append(BoundaryPadding.ToString());
            // Always true, so ToString always adds the space before '}'.
            return true;
        }
    }
}
