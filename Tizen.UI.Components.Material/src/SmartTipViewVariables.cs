/*
 * Defines an immutable set of styling values for a smart tip's shape: fill color, stroke width and
 * color, corner radius, shadows, and arrow width and height. Values are set through object
 * initializers or `with` expressions and cannot change afterwards. ToString, PrintMembers,
 * GetHashCode, Equals and the copy constructor are written out by hand. Each first defers to the
 * Variables base record, then walks the same seven members in the same order, so any new member
 * must be added to all five to keep printing, equality, hashing and copying in step.
 */
using System;
using System.Collections.Generic;

namespace Tizen.UI.Components.Material
{

    public record SmartTipViewVariables : Variables
    {
        /// <summary>
        /// Returns this exact type as the record's equality identity; a record deriving from this
        /// one needs its own override to report its own type.
        /// </summary>
        protected override Type EqualityContract => typeof(SmartTipViewVariables);

        /// <summary>
        /// Not cached: every read goes through LightGray, so Default yields whatever
        /// SmartTipVariables.LightGray yields at that moment.
        /// </summary>
        public static SmartTipViewVariables Default => LightGray;

        public static SmartTipViewVariables LightGray => SmartTipVariables.LightGray;
        public static SmartTipViewVariables DarkGray => SmartTipVariables.DarkGray;

        /// <summary>
        /// SmartTip's shape fill color.
        /// </summary>
        public Color ShapeFillColor { get; init; }

        /// <summary>
        /// SmartTip's shape stroke width.
        /// </summary>
        public float ShapeStrokeWidth { get; init; }

        /// <summary>
        /// SmartTip's shape stroke color.
        /// </summary>
        public Color ShapeStrokeColor { get; init; }

        /// <summary>
        /// SmartTip's shape corner radius.
        /// </summary>
        /// <remarks>
        /// The arrow's corner radius will be controlled by the shape corner radius.
        /// </remarks>
        public CornerRadius ShapeCornerRadius { get; init; }

        /// <summary>
        /// SmartTip's shape shadows.
        /// </summary>
        public IEnumerable<Shadow> ShapeShadows { get; init; }

        /// <summary>
        /// SmartTip's shape arrow width.
        /// </summary>
        public float ShapeArrowWidth { get; init; }

        /// <summary>
        /// SmartTip's shape arrow height.
        /// </summary>
        public float ShapeArrowHeight { get; init; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Produces text such as "SmartTipViewVariables { ShapeFillColor = ...,
            // ShapeArrowHeight = ... }", with the type name written literally rather than taken
            // from GetType.
            var builder = new System.Text.StringBuilder();
            builder.Append("SmartTipViewVariables");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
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

            builder.Append("ShapeFillColor = ");
            builder.Append(this.ShapeFillColor.ToString());
            builder.Append(", ShapeStrokeWidth = ");
            builder.Append(this.ShapeStrokeWidth.ToString());
            builder.Append(", ShapeStrokeColor = ");
            builder.Append(this.ShapeStrokeColor.ToString());
            builder.Append(", ShapeCornerRadius = ");
            builder.Append(this.ShapeCornerRadius.ToString());
            builder.Append(", ShapeShadows = ");
            // Appended as an object: a null collection adds nothing after the equals sign, and a
            // list or array shows its type name rather than the shadows.
            builder.Append(this.ShapeShadows);
            builder.Append(", ShapeArrowWidth = ");
            builder.Append(this.ShapeArrowWidth.ToString());
            builder.Append(", ShapeArrowHeight = ");
            builder.Append(this.ShapeArrowHeight.ToString());
            return true;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Starts from the base hash so the base record's members count too; each step
            // multiplies and adds, and the result wraps on overflow in C#'s default unchecked
            // context.
            var hashCode = base.GetHashCode();

            hashCode = hashCode * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.ShapeFillColor);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ShapeStrokeWidth);
            hashCode = hashCode * -1521134295 + EqualityComparer<Color>.Default.GetHashCode(this.ShapeStrokeColor);
            hashCode = hashCode * -1521134295 + EqualityComparer<CornerRadius>.Default.GetHashCode(this.ShapeCornerRadius);
            hashCode = hashCode * -1521134295 + EqualityComparer<IEnumerable<Shadow>>.Default.GetHashCode(this.ShapeShadows);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ShapeArrowWidth);
            hashCode = hashCode * -1521134295 + EqualityComparer<float>.Default.GetHashCode(this.ShapeArrowHeight);
            return hashCode;
        }

        /// <inheritdoc />
        public virtual bool Equals(SmartTipViewVariables? other)
        {
            // A reference match returns true at once. Otherwise, other's members are read only
            // after base.Equals succeeds, so base.Equals is what must reject a null other. Shadows
            // compare with the collection's own Equals, so two separately built lists with
            // identical shadows make the records unequal.
            return (object)this == other ||
                base.Equals(other) &&
                EqualityComparer<Color>.Default.Equals(this.ShapeFillColor, other.ShapeFillColor) &&
                EqualityComparer<float>.Default.Equals(this.ShapeStrokeWidth, other.ShapeStrokeWidth) &&
                EqualityComparer<Color>.Default.Equals(this.ShapeStrokeColor, other.ShapeStrokeColor) &&
                EqualityComparer<CornerRadius>.Default.Equals(this.ShapeCornerRadius, other.ShapeCornerRadius) &&
                EqualityComparer<IEnumerable<Shadow>>.Default.Equals(this.ShapeShadows, other.ShapeShadows) &&
                EqualityComparer<float>.Default.Equals(this.ShapeArrowWidth, other.ShapeArrowWidth) &&
                EqualityComparer<float>.Default.Equals(this.ShapeArrowHeight, other.ShapeArrowHeight);
        }

        /// <inheritdoc />
        protected SmartTipViewVariables(SmartTipViewVariables original) : base(original)
        {
            // Used by `with` expressions. ShapeShadows copies only the reference, so the copy and
            // the original share one shadow collection.
            this.ShapeFillColor = original.ShapeFillColor;
            this.ShapeStrokeWidth = original.ShapeStrokeWidth;
            this.ShapeStrokeColor = original.ShapeStrokeColor;
            this.ShapeCornerRadius = original.ShapeCornerRadius;
            this.ShapeShadows = original.ShapeShadows;
            this.ShapeArrowWidth = original.ShapeArrowWidth;
            this.ShapeArrowHeight = original.ShapeArrowHeight;
        }

        /// <summary>
        /// Leaves every member at its type's default, so ShapeShadows stays null unless an
        /// initializer sets it.
        /// </summary>
        public SmartTipViewVariables()
        {
        }
    }
}
