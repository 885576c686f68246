using System;
using System.Diagnostics.CodeAnalysis;
using Tizen.UI.Primitives2D;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// It defines the variables for the <see cref="DropdownItem"/> component.
    /// </summary>
    public partial record DropdownItemVariables : Variables, IClickableVariables
    {
        /// <summary>
        /// Filled from MaterialComponentVariables.Current on the first read of Default and reused
        /// after that. The shown code never clears it, so a later change of the current theme does
        /// not reach an instance already built.
        /// </summary>
        private static DropdownItemVariables? s_default;
        /// <summary>
        /// Cached the same way as s_default but separately, through its own factory call, so Check
        /// and Default never share an instance.
        /// </summary>
        private static DropdownItemVariables? s_check;

        /// <inheritdoc/>
        [NotNull]
        protected override Type EqualityContract => typeof(DropdownItemVariables);

        /// <summary>
        /// The default value of this class.
        /// </summary>
        [NotNull]
        public static DropdownItemVariables Default => s_default ?? (s_default = MaterialComponentVariables.Current.CreateDropdownItemDefault());

        /// <summary>
        /// The default value of the checked item.
        /// </summary>
        [NotNull]
        public static DropdownItemVariables Check => s_check ?? (s_check = MaterialComponentVariables.Current.CreateDropdownItemCheck());
    }

    partial record DropdownItemVariables
    {
        /// <summary>
        ///  The TouchEffect.
        /// </summary>
        public UIAttachable? TouchEffect { get; init; }

        /// <summary>
        /// The CornerRadius.
        /// </summary>
        public CornerRadius CornerRadius { get; init; }

        /// <summary>
        /// The padding value.
        /// </summary>
        public Thickness Padding { get; init; }

        /// <summary>
        ///  The background Color.
        /// </summary>
        public Color BackgroundColor { get; init; }

        /// <summary>
        ///  The selected background Color.
        /// </summary>
        public Color SelectedBackgroundColor { get; init; } = Color.Default;

        /// <summary>
        /// The spacing between icon label.
        /// </summary>
        public float ItemSpacing { get; init; }

        /// <summary>
        /// The Text FontSize.
        /// </summary>
        public float FontSize { get; init; }

        /// <summary>
        /// The Text FontFamily.
        /// </summary>
        public string? FontFamily { get; init; }

        /// <summary>
        /// The Text FontFamily of selected item.
        /// </summary>
        public string? SelectedFontFamily { get; init; }

        /// <summary>
        /// The Text Color.
        /// </summary>
        public Color TextColor { get; init; }

        /// <summary>
        /// The Text Color of selected item.
        /// </summary>
        public Color SelectedTextColor { get; init; } = Color.Default;

        /// <summary>
        /// The image file URL of the Icon.
        /// </summary>
        public string? IconResourceUrl { get; init; }

        /// <summary>
        /// The width of the Icon.
        /// </summary>
        public float IconWidth { get; init; }

        /// <summary>
        /// The height of the Icon.
        /// </summary>
        public float IconHeight { get; init; }

        /// <summary>
        /// The multiply color of the Icon.
        /// </summary>
        public Color IconMultipliedColor { get; init; } = Color.White;

        /// <summary>
        /// The multiply color of the Icon for selected item.
        /// </summary>
        public Color SelectedIconMultipliedColor { get; init; } = Color.Default;

        /// <summary>
        /// The placement of the Icon.
        /// </summary>
        public IconPlacement IconPlacement { get; init; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Builds the usual record text, e.g. "DropdownItemVariables { TouchEffect = ,
            // CornerRadius = ..., IconPlacement = ... }".
            var builder = new System.Text.StringBuilder();
            builder.Append(nameof(DropdownItemVariables));
            builder.Append(" { ");
            // PrintMembers here always returns true, so a space always comes before the closing
            // brace.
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
            // Base members are written first. The comma is added only when the base reports it
            // wrote something, so the text never starts with ", ".
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            // A property shows up in ToString only if it is appended here, because this override
            // replaces the default member listing. Keep this list in step with the properties.
            builder.Append("TouchEffect = ");
            // Append with a null object or string adds nothing, so an unset TouchEffect prints
            // "TouchEffect = " with no value. The same holds for FontFamily, SelectedFontFamily
            // and IconResourceUrl below.
            builder.Append(TouchEffect);
            builder.Append(", CornerRadius = ");
            builder.Append(CornerRadius.ToString());
            builder.Append(", Padding = ");
            builder.Append(Padding.ToString());
            builder.Append(", BackgroundColor = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", SelectedBackgroundColor = ");
            builder.Append(SelectedBackgroundColor.ToString());
            builder.Append(", ItemSpacing = ");
            builder.Append(ItemSpacing.ToString());
            builder.Append(", FontSize = ");
            builder.Append(FontSize.ToString());
            builder.Append(", FontFamily = ");
            builder.Append(FontFamily);
            builder.Append(", SelectedFontFamily = ");
            builder.Append(SelectedFontFamily);
            builder.Append(", TextColor = ");
            builder.Append(TextColor.ToString());
            builder.Append(", SelectedTextColor = ");
            builder.Append(SelectedTextColor.ToString());
            builder.Append(", IconResourceUrl = ");
            builder.Append(IconResourceUrl);
            builder.Append(", IconWidth = ");
            builder.Append(IconWidth.ToString());
            builder.Append(", IconHeight = ");
            builder.Append(IconHeight.ToString());
            builder.Append(", IconMultipliedColor = ");
            builder.Append(IconMultipliedColor.ToString());
            builder.Append(", SelectedIconMultipliedColor = ");
            builder.Append(SelectedIconMultipliedColor.ToString());
            builder.Append(", IconPlacement = ");
            builder.Append(IconPlacement.ToString());
            // Returning true tells ToString, and any derived PrintMembers, that text was written,
            // so they add their separator.
            return true;
        }
    }
}
