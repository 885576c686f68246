/*
 * Defines an immutable set of layout and styling values for a snack bar. The values cover its
 * initial, expanded, minimum and maximum sizes, its bottom offset, corner radius, padding and item
 * spacing in normal and expanded form, the size, padding, font and colors of its button, its
 * background and text colors, its shadows and its text font size. Default is fetched once from
 * MaterialComponentVariables and then reused. Callers derive variants with `with`, which goes
 * through the copy constructor. ToString, PrintMembers, GetHashCode, Equals and the copy
 * constructor each handle all twenty-two members in the same order after deferring to the
 * Variables base record, so a member added to one must be added to all five.
 */
using System;
using System.Collections.Generic;

namespace Tizen.UI.Components.Material
{
    /// <summary>
    /// Being a record derived from Variables, instances compare by value over these members plus
    /// whatever the base record compares.
    /// </summary>
    public record SnackBarVariables : Variables
    {
        /// <summary>
        /// Reports this exact type as the record's equality identity; a record deriving from this
        /// one needs its own override to report its own type.
        /// </summary>
        protected override Type EqualityContract => typeof(SnackBarVariables);

        /// <summary>
        /// Backing store for Default; it stays null until Default is first read.
        /// </summary>
        private static SnackBarVariables? _default;
        /// <summary>
        /// On first read, this calls MaterialComponentVariables.SnackBarDefault and stores the
        /// result. Later reads return that stored instance without consulting
        /// MaterialComponentVariables again. Because records are immutable, callers wanting changes
        /// use `with` and get a new instance, leaving the stored default untouched.
        /// </summary>
        public static SnackBarVariables Default => _default ?? (_default = MaterialComponentVariables.SnackBarDefault);

        /// <summary>
        /// <para>
        /// SnackBar's content's initial width.
        /// </para>
        /// </summary>
        public float InitialWidth { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's initial height.
        /// </para>
        /// </summary>
        public float InitialHeight { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's final height.
        /// </para>
        /// </summary>
        public float ExpandHeight { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's maximum width.
        /// </para>
        /// </summary>
        public float MaximumWidth { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's maximum height.
        /// </para>
        /// </summary>
        public float MaximumHeight { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's minimum width.
        /// </para>
        /// </summary>
        public float MinimumWidth { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's minimum height.
        /// </para>
        /// </summary>
        public float MinimumHeight { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's bottom offset.
        /// </para>
        /// </summary>
        public float BottomOffset { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's corner radius.
        /// </para>
        /// </summary>
        public CornerRadius CornerRadius { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's padding.
        /// </para>
        /// </summary>
        public Thickness Padding { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's padding while expanded.
        /// </para>
        /// </summary>
        public Thickness ExpandPadding { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's inner spacing.
        /// </para>
        /// </summary>
        public float ItemSpacing { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's inner spacing while expanded.
        /// </para>
        /// </summary>
        public float ExpandItemSpacing { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's button's height.
        /// </para>
        /// </summary>
        public float ButtonHeight { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's button's padding.
        /// </para>
        /// </summary>
        public Thickness ButtonPadding { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's button's font size.
        /// </para>
        /// </summary>
        public float ButtonFontSize { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's button's font color.
        /// </para>
        /// </summary>
        public Color ButtonFontColor { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's button's background color.
        /// </para>
        /// </summary>
        public Color ButtonBackgroundColor { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's background color.
        /// </para>
        /// </summary>
        public Color BackgroundColor { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's text color.
        /// </para>
        /// </summary>
        public Color TextColor { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's shadows.
        /// </para>
        /// </summary>
        public IEnumerable<Shadow> UnderShadows { get; init; }

        /// <summary>
        /// <para>
        /// SnackBar's content's text font size.
        /// </para>
        /// </summary>
        public float TextFontSize { get; init; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Produces text such as "SnackBarVariables { InitialWidth = ..., TextFontSize = ...
            // }", with the type name written literally rather than taken from GetType.
            var builder = new System.Text.StringBuilder();
            builder.Append("SnackBarVariables");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                // PrintMembers below returns true on every path, so this space before the closing
                // brace is always written.
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            // The separator is only added when the base record printed something, so the member
            // list never starts with ", ".
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            // Floats, colors, thicknesses and the corner radius are written through their own
            // ToString. Float text follows the current culture, so the decimal separator may
            // differ between machines.
            builder.Append("InitialWidth = ");
            builder.Append(this.InitialWidth.ToString());
            builder.Append(", InitialHeight = ");
            builder.Append(this.InitialHeight.ToString());
            builder.Append(", ExpandHeight = ");
            builder.Append(this.ExpandHeight.ToString());
            builder.Append(", MaximumWidth = ");
            builder.Append(this.MaximumWidth.ToString());
            builder.Append(", MaximumHeight = ");
            builder.Append(this.MaximumHeight.ToString());
            builder.Append(", MinimumWidth = ");
            builder.Append(this.MinimumWidth.ToString());
            builder.Append(", MinimumHeight = ");
            builder.Append(this.MinimumHeight.ToString());
            builder.Append(", BottomOffset = ");
            builder.Append(this.BottomOffset.ToString());
            builder.Append(", CornerRadius = ");
            builder.Append(this.CornerRadius.ToString());
            builder.Append(", Padding = ");
            builder.Append(this.Padding.ToString());
            builder.Append(", ExpandPadding = ");
            builder.Append(this.ExpandPadding.ToString());
            builder.Append(", ItemSpacing = ");
            builder.Append(this.ItemSpacing.ToString());
            builder.Append(", ExpandItemSpacing = ");
            builder.Append(this.ExpandItemSpacing.ToString());
            builder.Append(", ButtonHeight = ");
            builder.Append(this.ButtonHeight.ToString());
            builder.Append(", ButtonPadding = ");
            builder.Append(this.ButtonPadding.ToString());
            builder.Append(", ButtonFontSize = ");
            builder.Append(this.ButtonFontSize.ToString());
            builder.Append(", ButtonFontColor = ");
            builder.Append(this.ButtonFontColor.ToString());
            builder.Append(", ButtonBackgroundColor = ");
            builder.Append(this.ButtonBackgroundColor.ToString());
            builder.Append(", BackgroundColor = ");
            builder.Append(this.BackgroundColor.ToString());
            builder.Append(", TextColor = ");
            builder.Append(this.TextColor.ToString());
            builder.Append(", UnderShadows = ");
            // Appended as an object: a null collection adds nothing after the equals sign, and a
            // list or array shows its type name rather than the individual shadows.
            builder.Append(this.UnderShadows);
            builder.Append(", TextFontSize = ");
            builder.Append(this.TextFontSize.ToString());
            // Returning true tells ToString and any deriving record that members were written, so
            // they add their separators.
            return true;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Starts from the base hash so the base record's members count too. The order of the
            // steps below matters because each step multiplies the running value before adding.
            // Swapping the values of two members therefore changes the result.
            var hashCode = base.GetHashCode();

            // Each step computes hash = hash * -1521134295 + memberHash. The multiplication wraps
            // on overflow in C#'s default unchecked context instead of throwing.
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.InitialWidth);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.InitialHeight);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ExpandHeight);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.MaximumWidth);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.MaximumHeight);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.MinimumWidth);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.MinimumHeight);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.BottomOffset);
            hashCode = hashCode * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(this.CornerRadius);
            hashCode = hashCode * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.Padding);
            hashCode = hashCode * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.ExpandPadding);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ItemSpacing);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ExpandItemSpacing);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ButtonHeight);
            hashCode = hashCode * -1521134295 + EqualityComparer<Thickness>.Default.GetHashCode(this.ButtonPadding);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ButtonFontSize);
            hashCode = hashCode * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.ButtonFontColor);
            hashCode = hashCode * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.ButtonBackgroundColor);
            hashCode = hashCode * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.BackgroundColor);
            hashCode = hashCode * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.TextColor);
            // Shadows are hashed by the collection's own GetHashCode. For arrays and lists this is
            // per instance, which matches the reference-based comparison Equals makes for them.
            hashCode = hashCode * -1521134295 + EqualityComparer<IEnumerable<Shadow>>.Default.GetHashCode(this.UnderShadows);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.TextFontSize);
            return hashCode;
        }

        /// <inheritdoc />
        public virtual bool Equals(SnackBarVariables? other)
        {
            // A reference match returns true at once. Otherwise, the members of other are read
            // only after base.Equals succeeds, so base.Equals is what must reject a null other.
            // Comparison stops at the first differing member. Float fields use float.Equals, under
            // which NaN equals NaN, so a record holding NaN still equals its own copy.
            return (object)this == other ||
                base.Equals(other) &&
                EqualityComparer<float>.Default.Equals(this.InitialWidth, other.InitialWidth) &&
                EqualityComparer<float>.Default.Equals(this.InitialHeight, other.InitialHeight) &&
                EqualityComparer<float>.Default.Equals(this.ExpandHeight, other.ExpandHeight) &&
                EqualityComparer<float>.Default.Equals(this.MaximumWidth, other.MaximumWidth) &&
                EqualityComparer<float>.Default.Equals(this.MaximumHeight, other.MaximumHeight) &&
                EqualityComparer<float>.Default.Equals(this.MinimumWidth, other.MinimumWidth) &&
                EqualityComparer<float>.Default.Equals(this.MinimumHeight, other.MinimumHeight) &&
                EqualityComparer<float>.Default.Equals(this.BottomOffset, other.BottomOffset) &&
                EqualityComparer<CornerRadius>.Default.Equals(this.CornerRadius, other.CornerRadius) &&
                EqualityComparer<Thickness>.Default.Equals(this.Padding, other.Padding) &&
                EqualityComparer<Thickness>.Default.Equals(this.ExpandPadding, other.ExpandPadding) &&
                EqualityComparer<float>.Default.Equals(this.ItemSpacing, other.ItemSpacing) &&
                EqualityComparer<float>.Default.Equals(this.ExpandItemSpacing, other.ExpandItemSpacing) &&
                EqualityComparer<float>.Default.Equals(this.ButtonHeight, other.ButtonHeight) &&
                EqualityComparer<Thickness>.Default.Equals(this.ButtonPadding, other.ButtonPadding) &&
                EqualityComparer<float>.Default.Equals(this.ButtonFontSize, other.ButtonFontSize) &&
                EqualityComparer<Color>.Default.Equals(this.ButtonFontColor, other.ButtonFontColor) &&
                EqualityComparer<Color>.Default.Equals(this.ButtonBackgroundColor, other.ButtonBackgroundColor) &&
                EqualityComparer<Color>.Default.Equals(this.BackgroundColor, other.BackgroundColor) &&
                EqualityComparer<Color>.Default.Equals(this.TextColor, other.TextColor) &&
                EqualityComparer<IEnumerable<Shadow>>.Default.Equals(this.UnderShadows, other.UnderShadows) &&
                EqualityComparer<float>.Default.Equals(this.TextFontSize, other.TextFontSize);
        }

        /// <inheritdoc />
        protected SnackBarVariables(SnackBarVariables original) : base(original)
        {
            // Used by `with` expressions: every member is copied first, then the `with`
            // initializer overwrites only the members it names.
            this.InitialWidth = original.InitialWidth;
            this.InitialHeight = original.InitialHeight;
            this.ExpandHeight = original.ExpandHeight;
            this.MaximumWidth = original.MaximumWidth;
            this.MaximumHeight = original.MaximumHeight;
            this.MinimumWidth = original.MinimumWidth;
            this.MinimumHeight = original.MinimumHeight;
            this.BottomOffset = original.BottomOffset;
            this.CornerRadius = original.CornerRadius;
            this.Padding = original.Padding;
            this.ExpandPadding = original.ExpandPadding;
            this.ItemSpacing = original.ItemSpacing;
            this.ExpandItemSpacing = original.ExpandItemSpacing;
            this.ButtonHeight = original.ButtonHeight;
            this.ButtonPadding = original.ButtonPadding;
            this.ButtonFontSize = original.ButtonFontSize;
            this.ButtonFontColor = original.ButtonFontColor;
            this.ButtonBackgroundColor = original.ButtonBackgroundColor;
            this.BackgroundColor = original.BackgroundColor;
            this.TextColor = original.TextColor;
            // Only the reference is copied, so a `with` copy and its original share one shadow
            // collection unless the initializer assigns a new one.
            this.UnderShadows = original.UnderShadows;
            this.TextFontSize = original.TextFontSize;
        }

        /// <summary>
        /// Leaves every member at its type's default, so UnderShadows stays null until an object
        /// initializer sets it.
        /// </summary>
        public SnackBarVariables()
        {
        }
    }
}
