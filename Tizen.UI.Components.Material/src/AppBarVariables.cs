/*
 * Holds an app bar's styling values: colors, a float thickness, padding and the spacing around the
 * leading, title and action-button areas. The values sit in readonly fields that are set only
 * through init accessors or copied by the copy constructor when a with-expression clones the
 * record. Two shared presets are read lazily and cached in static fields: Default comes from
 * MaterialComponentVariables.AppBarDefault and Transparent from
 * MaterialComponentVariables.Current.CreateAppBarTransparent. Equals, GetHashCode and the copy
 * constructor each visit the same nine fields in the same order. ToString builds its text through
 * PrintMembers, which lets the base record print first.
 */
using System;
using Tizen.UI;

namespace Tizen.UI.Components.Material
{
    public record AppBarVariables : Variables
    {
        /// <summary>
        /// Cache behind Default. It is null until the first read. After that read, this same
        /// instance is returned and MaterialComponentVariables is not consulted again.
        /// </summary>
        static private AppBarVariables? s_default;

        /// <summary>
        /// Cache behind Transparent. It is filled from whichever MaterialComponentVariables.Current
        /// is in effect at the first read, so a later change of Current does not alter the cached
        /// preset.
        /// </summary>
        static private AppBarVariables? s_transparent;

        private readonly Color backgroundColor;

        private readonly float thickness;

        private readonly Thickness padding;

        private readonly float extraTitleStartPadding;

        private readonly float spaceBetweenLeadingAndTitle;

        private readonly float spaceBetweenTitleAndActionButtons;

        private readonly float spaceBetweenActionButtonsTrailing;

        private readonly float actionButtonSpacing;

        private readonly Color unifiedContentColor;

        /// <summary>
        /// Record equality compares this value. An instance of a type that derives from
        /// AppBarVariables and reports its own type therefore does not equal this one, even when
        /// every field matches.
        /// </summary>
        protected override Type EqualityContract
        {
            get
            {
                return typeof(AppBarVariables);
            }
        }

        /// <summary>
        /// Hides the base Default with an app-bar-typed preset. The ?? assignment reads
        /// MaterialComponentVariables.AppBarDefault only while the cache is still null.
        /// </summary>
        static public new AppBarVariables Default
        {
            get
            {
                return s_default ?? (s_default = MaterialComponentVariables.AppBarDefault);
            }
        }

        /// <summary>
        /// This is a second preset alongside Default. It is built by a factory call on the current
        /// component variables rather than read from a static property.
        /// </summary>
        static public AppBarVariables Transparent
        {
            get
            {
                return s_transparent ?? (s_transparent = MaterialComponentVariables.Current.CreateAppBarTransparent());
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return backgroundColor;
            }

            init
            {
                backgroundColor = value;
            }
        }

        /// <summary>
        /// This Thickness is a float, unlike the Thickness struct that Padding uses. PrintMembers
        /// writes this.Thickness to refer to this property explicitly.
        /// </summary>
        public float Thickness
        {
            get
            {
                return thickness;
            }

            init
            {
                thickness = value;
            }
        }

        public Thickness Padding
        {
            get
            {
                return padding;
            }

            init
            {
                padding = value;
            }
        }

        /// <summary>
        /// Stored separately from Padding. Nothing in this type adds the two together.
        /// </summary>
        public float ExtraTitleStartPadding
        {
            get
            {
                return extraTitleStartPadding;
            }

            init
            {
                extraTitleStartPadding = value;
            }
        }

        public float SpaceBetweenLeadingAndTitle
        {
            get
            {
                return spaceBetweenLeadingAndTitle;
            }

            init
            {
                spaceBetweenLeadingAndTitle = value;
            }
        }

        public float SpaceBetweenTitleAndActionButtons
        {
            get
            {
                return spaceBetweenTitleAndActionButtons;
            }

            init
            {
                spaceBetweenTitleAndActionButtons = value;
            }
        }

        public float SpaceBetweenActionButtonsTrailing
        {
            get
            {
                return spaceBetweenActionButtonsTrailing;
            }

            init
            {
                spaceBetweenActionButtonsTrailing = value;
            }
        }

        public float ActionButtonSpacing
        {
            get
            {
                return actionButtonSpacing;
            }

            init
            {
                actionButtonSpacing = value;
            }
        }

        public Color UnifiedContentColor
        {
            get
            {
                return unifiedContentColor;
            }

            init
            {
                unifiedContentColor = value;
            }
        }

        /// <summary>
        /// Produces text of the form "AppBarVariables { BackgroundColor = ..., Thickness = ..., ...
        /// }". PrintMembers here always returns true, so the space before the closing brace is
        /// always added.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("AppBarVariables");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        /// <summary>
        /// The base record prints its members first, and ", " is added only when the base reports
        /// that it wrote something. This keeps the list from starting with a comma when the base
        /// has nothing to print.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("BackgroundColor = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", Thickness = ");
            builder.Append(this.Thickness.ToString());
            builder.Append(", Padding = ");
            builder.Append(Padding.ToString());
            builder.Append(", ExtraTitleStartPadding = ");
            builder.Append(ExtraTitleStartPadding.ToString());
            builder.Append(", SpaceBetweenLeadingAndTitle = ");
            builder.Append(SpaceBetweenLeadingAndTitle.ToString());
            builder.Append(", SpaceBetweenTitleAndActionButtons = ");
            builder.Append(SpaceBetweenTitleAndActionButtons.ToString());
            builder.Append(", SpaceBetweenActionButtonsTrailing = ");
            builder.Append(SpaceBetweenActionButtonsTrailing.ToString());
            builder.Append(", ActionButtonSpacing = ");
            builder.Append(ActionButtonSpacing.ToString());
            builder.Append(", UnifiedContentColor = ");
            builder.Append(UnifiedContentColor.ToString());
            return true;
        }

        /// <summary>
        /// Mixes the base hash and each field into one int by multiplying the running value by
        /// -1521134295 and adding the next field's hash, so field order changes the result. For
        /// example, a base hash of 1 and a backgroundColor hash of 2 give 1 × -1521134295 + 2 =
        /// -1521134293 after the first step. Later steps wrap around on overflow in the default
        /// unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(backgroundColor)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(thickness)) * -1521134295 + System.Collections.Generic.EqualityComparer<Thickness>.Default.GetHashCode(padding)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(extraTitleStartPadding)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(spaceBetweenLeadingAndTitle)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(spaceBetweenTitleAndActionButtons)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(spaceBetweenActionButtonsTrailing)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(actionButtonSpacing)) * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(unifiedContentColor);
        }

        /// <summary>
        /// Returns true at once for the same reference. Otherwise the base comparison must pass
        /// before any field of other is read. Floats go through
        /// EqualityComparer&lt;float&gt;.Default, which treats two NaN values as equal where ==
        /// would not. When adding a field, keep this list, GetHashCode and the copy constructor in
        /// step.
        /// </summary>
        public virtual bool Equals(AppBarVariables? other)
        {
            return (object)this == other || (base.Equals(other) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(backgroundColor, other.backgroundColor) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(thickness, other.thickness) && System.Collections.Generic.EqualityComparer<Thickness>.Default.Equals(padding, other.padding) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(extraTitleStartPadding, other.extraTitleStartPadding) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(spaceBetweenLeadingAndTitle, other.spaceBetweenLeadingAndTitle) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(spaceBetweenTitleAndActionButtons, other.spaceBetweenTitleAndActionButtons) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(spaceBetweenActionButtonsTrailing, other.spaceBetweenActionButtonsTrailing) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(actionButtonSpacing, other.actionButtonSpacing) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(unifiedContentColor, other.unifiedContentColor));
        }

        /// <summary>
        /// Runs when a with-expression clones the record. The base part is copied first, then each
        /// of the nine fields is copied by plain assignment, so any reference-typed value ends up
        /// shared by the clone and the original.
        /// </summary>
        protected AppBarVariables(AppBarVariables original)
            : base(original)
        {
            backgroundColor = original.backgroundColor;
            thickness = original.thickness;
            padding = original.padding;
            extraTitleStartPadding = original.extraTitleStartPadding;
            spaceBetweenLeadingAndTitle = original.spaceBetweenLeadingAndTitle;
            spaceBetweenTitleAndActionButtons = original.spaceBetweenTitleAndActionButtons;
            spaceBetweenActionButtonsTrailing = original.spaceBetweenActionButtonsTrailing;
            actionButtonSpacing = original.actionButtonSpacing;
            unifiedContentColor = original.unifiedContentColor;
        }

        /// <summary>
        /// Leaves every field declared here at its default value. The float spacings therefore
        /// start at 0 unless an object initializer sets them.
        /// </summary>
        public AppBarVariables()
        {
        }
    }
}
