/*
 * Describes a button's look as an init-only record that also implements IClickableVariables.
 * Eleven values are readonly fields that Equals, GetHashCode and the copy constructor all visit in
 * one order: touch effect, corner radius, padding, colors, font settings, underline, and the
 * progress icon's size and resource URL. The four size limits and TouchEdgeInsets are kept in the
 * base record's keyed storage through SetNullable and GetNullable. Two presets, Default and Flat,
 * are each read once from MaterialComponentVariables and then served from their own static cache.
 * ToString renders every property through PrintMembers after the base members.
 */
using System;
using Tizen.UI;

namespace Tizen.UI.Components.Material
{
    public record ButtonVariables : Variables, IClickableVariables
    {
        /// <summary>
        /// Cache behind Default. Once it is filled, later changes to
        /// MaterialComponentVariables.ButtonDefault are not seen through this property.
        /// </summary>
        static private ButtonVariables? s_default;

        /// <summary>
        /// Cache behind Flat, filled independently of s_default, so reading one preset never builds
        /// the other.
        /// </summary>
        static private ButtonVariables? s_flat;

        /// <summary>
        /// Assigned by reference. The copy constructor shares the same object between a record and
        /// its with-expression clones.
        /// </summary>
        private readonly UIAttachable? touchEffect;

        private readonly CornerRadius cornerRadius;

        private readonly Thickness padding;

        private readonly Color backgroundColor;

        private readonly Color textColor;

        private readonly float fontSize;

        private readonly string? fontFamily;

        private readonly Underline? textUnderline;

        private readonly float progressIconWidth;

        private readonly float progressIconHeight;

        private readonly string progressIconResourceUrl;

        protected override Type EqualityContract
        {
            get
            {
                return typeof(ButtonVariables);
            }
        }

        static public new ButtonVariables Default
        {
            get
            {
                return s_default ?? (s_default = MaterialComponentVariables.ButtonDefault);
            }
        }

        static public ButtonVariables Flat
        {
            get
            {
                return s_flat ?? (s_flat = MaterialComponentVariables.ButtonFlat);
            }
        }

        /// <summary>
        /// The four size limits are keyed values with a 0.0f fallback. Because of that, they are
        /// not among the fields that this type's Equals and GetHashCode compare.
        /// </summary>
        public float MinimumWidth
        {
            get
            {
                return GetNullable<float>("MinimumWidth", 0.0f);
            }

            init
            {
                SetNullable("MinimumWidth", value);
            }
        }

        public float MinimumHeight
        {
            get
            {
                return GetNullable<float>("MinimumHeight", 0.0f);
            }

            init
            {
                SetNullable("MinimumHeight", value);
            }
        }

        public float MaximumWidth
        {
            get
            {
                return GetNullable<float>("MaximumWidth", 0.0f);
            }

            init
            {
                SetNullable("MaximumWidth", value);
            }
        }

        public float MaximumHeight
        {
            get
            {
                return GetNullable<float>("MaximumHeight", 0.0f);
            }

            init
            {
                SetNullable("MaximumHeight", value);
            }
        }

        public UIAttachable? TouchEffect
        {
            get
            {
                return touchEffect;
            }

            init
            {
                touchEffect = value;
            }
        }

        /// <summary>
        /// The fallback is a Thickness of zero on all four sides, created anew on every read.
        /// </summary>
        public Thickness TouchEdgeInsets
        {
            get
            {
                return GetNullable<Thickness>("TouchEdgeInsets", new Thickness(0.0f, 0.0f, 0.0f, 0.0f));
            }

            init
            {
                SetNullable("TouchEdgeInsets", value);
            }
        }

        public CornerRadius CornerRadius
        {
            get
            {
                return cornerRadius;
            }

            init
            {
                cornerRadius = value;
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

        public Color TextColor
        {
            get
            {
                return textColor;
            }

            init
            {
                textColor = value;
            }
        }

        /// <summary>
        /// A plain field, so it stays 0 when an instance is built with the parameterless
        /// constructor and no initializer sets it.
        /// </summary>
        public float FontSize
        {
            get
            {
                return fontSize;
            }

            init
            {
                fontSize = value;
            }
        }

        /// <summary>
        /// May be null. StringBuilder.Append with a null string appends nothing, so PrintMembers
        /// then shows "FontFamily = " with no value after it.
        /// </summary>
        public string? FontFamily
        {
            get
            {
                return fontFamily;
            }

            init
            {
                fontFamily = value;
            }
        }

        public Underline? TextUnderline
        {
            get
            {
                return textUnderline;
            }

            init
            {
                textUnderline = value;
            }
        }

        public float ProgressIconWidth
        {
            get
            {
                return progressIconWidth;
            }

            init
            {
                progressIconWidth = value;
            }
        }

        public float ProgressIconHeight
        {
            get
            {
                return progressIconHeight;
            }

            init
            {
                progressIconHeight = value;
            }
        }

        /// <summary>
        /// Compared with EqualityComparer&lt;string&gt;.Default, so two instances whose URLs hold
        /// the same text match even when the strings are separate objects.
        /// </summary>
        public string ProgressIconResourceUrl
        {
            get
            {
                return progressIconResourceUrl;
            }

            init
            {
                progressIconResourceUrl = value;
            }
        }

        /// <summary>
        /// Builds "ButtonVariables { ... }" around the PrintMembers output. The trailing space
        /// always appears because PrintMembers returns true.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("ButtonVariables");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Prints the base members first, then all sixteen properties. TouchEffect is appended as
        /// an object, while FontFamily and ProgressIconResourceUrl are appended as strings.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("MinimumWidth = ");
            builder.Append(MinimumWidth.ToString());
            builder.Append(", MinimumHeight = ");
            builder.Append(MinimumHeight.ToString());
            builder.Append(", MaximumWidth = ");
            builder.Append(MaximumWidth.ToString());
            builder.Append(", MaximumHeight = ");
            builder.Append(MaximumHeight.ToString());
            builder.Append(", TouchEffect = ");
            builder.Append(TouchEffect);
            builder.Append(", TouchEdgeInsets = ");
            builder.Append(TouchEdgeInsets.ToString());
            builder.Append(", CornerRadius = ");
            builder.Append(this.CornerRadius.ToString());
            builder.Append(", Padding = ");
            builder.Append(Padding.ToString());
            builder.Append(", BackgroundColor = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", TextColor = ");
            builder.Append(TextColor.ToString());
            builder.Append(", FontSize = ");
            builder.Append(FontSize.ToString());
            builder.Append(", FontFamily = ");
            builder.Append(FontFamily);
            builder.Append(", TextUnderline = ");
            builder.Append(TextUnderline.ToString());
            builder.Append(", ProgressIconWidth = ");
            builder.Append(ProgressIconWidth.ToString());
            builder.Append(", ProgressIconHeight = ");
            builder.Append(ProgressIconHeight.ToString());
            builder.Append(", ProgressIconResourceUrl = ");
            builder.Append(ProgressIconResourceUrl);
            return true;
        }

        /// <summary>
        /// Folds the eleven fields in with the same multiply-then-add step, starting with
        /// touchEffect. For example, with a base hash of 0 the first step reduces to 0 ×
        /// -1521134295 + h, which is just touchEffect's own hash h.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((((((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<UIAttachable?>.Default.GetHashCode(touchEffect)) * -1521134295 + System.Collections.Generic.EqualityComparer<CornerRadius>.Default.GetHashCode(cornerRadius)) * -1521134295 + System.Collections.Generic.EqualityComparer<Thickness>.Default.GetHashCode(padding)) * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(backgroundColor)) * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(textColor)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(fontSize)) * -1521134295 + System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(fontFamily)) * -1521134295 + System.Collections.Generic.EqualityComparer<Underline?>.Default.GetHashCode(textUnderline)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(progressIconWidth)) * -1521134295 + System.Collections.Generic.EqualityComparer<float>.Default.GetHashCode(progressIconHeight)) * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(progressIconResourceUrl);
        }

        /// <summary>
        /// Compares the same eleven fields as GetHashCode, in the same order, after the reference
        /// shortcut and the base comparison. fontFamily and progressIconResourceUrl compare by
        /// string content, touchEffect by UIAttachable's own Equals, and fontSize treats NaN as
        /// equal to NaN.
        /// </summary>
        public virtual bool Equals(ButtonVariables? other)
        {
            return (object)this == other || (base.Equals(other) && System.Collections.Generic.EqualityComparer<UIAttachable?>.Default.Equals(touchEffect, other.touchEffect) && System.Collections.Generic.EqualityComparer<CornerRadius>.Default.Equals(cornerRadius, other.cornerRadius) && System.Collections.Generic.EqualityComparer<Thickness>.Default.Equals(padding, other.padding) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(backgroundColor, other.backgroundColor) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(textColor, other.textColor) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(fontSize, other.fontSize) && System.Collections.Generic.EqualityComparer<string?>.Default.Equals(fontFamily, other.fontFamily) && System.Collections.Generic.EqualityComparer<Underline?>.Default.Equals(textUnderline, other.textUnderline) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(progressIconWidth, other.progressIconWidth) && System.Collections.Generic.EqualityComparer<float>.Default.Equals(progressIconHeight, other.progressIconHeight) && System.Collections.Generic.EqualityComparer<string>.Default.Equals(progressIconResourceUrl, other.progressIconResourceUrl));
        }

        /// <summary>
        /// Copies the base part and then every field by assignment. Reference values such as
        /// touchEffect, textUnderline and the two strings are shared with the original rather than
        /// duplicated.
        /// </summary>
        protected ButtonVariables(ButtonVariables original)
            : base(original)
        {
            touchEffect = original.touchEffect;
            cornerRadius = original.cornerRadius;
            padding = original.padding;
            backgroundColor = original.backgroundColor;
            textColor = original.textColor;
            fontSize = original.fontSize;
            fontFamily = original.fontFamily;
            textUnderline = original.textUnderline;
            progressIconWidth = original.progressIconWidth;
            progressIconHeight = original.progressIconHeight;
            progressIconResourceUrl = original.progressIconResourceUrl;
        }

        /// <summary>
        /// Leaves each field declared here at its default, so colors, sizes and strings hold
        /// default values until an object initializer sets them.
        /// </summary>
        public ButtonVariables()
        {
        }
    }
}
