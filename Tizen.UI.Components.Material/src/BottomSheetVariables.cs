/*
 * Describes a bottom sheet's look and sizing as an init-only record. Seven values sit in readonly
 * fields: background color, padding, corner radius, under-shadows, borderline color, drag handle
 * color and drag handle corner radius. These seven are the ones that Equals, GetHashCode and the
 * copy constructor visit. The remaining sizes, anchors, blur, borderline dimensions and drag
 * handle dimensions are kept in the base record's keyed storage via SetNullable and read with
 * GetNullable and a fallback. Default is read once from
 * MaterialComponentVariables.BottomSheetDefault and cached, and PrintMembers prints both kinds of
 * value.
 */
using System;
using Tizen.UI;

namespace Tizen.UI.Components.Material
{
    public record BottomSheetVariables : Variables
    {
        /// <summary>
        /// Filled on the first read of Default and returned unchanged afterwards.
        /// </summary>
        static private BottomSheetVariables? s_default;

        private readonly Color backgroundColor;

        private readonly Thickness padding;

        private readonly CornerRadius cornerRadius;

        private readonly System.Collections.Generic.IEnumerable<Shadow>? underShadows;

        private readonly Color borderlineColor;

        private readonly Color dragHandleColor;

        private readonly CornerRadius dragHandleCornerRadius;

        protected override Type EqualityContract
        {
            get
            {
                return typeof(BottomSheetVariables);
            }
        }

        static public new BottomSheetVariables Default
        {
            get
            {
                return s_default ?? (s_default = MaterialComponentVariables.BottomSheetDefault);
            }
        }

        /// <summary>
        /// The getter and the init accessor both name the key "DefaultWidth". Renaming one without
        /// the other would separate what is written from what is read.
        /// </summary>
        public float DefaultWidth
        {
            get
            {
                return GetNullable<float>("DefaultWidth", 0.0f);
            }

            init
            {
                SetNullable("DefaultWidth", value);
            }
        }

        public float DefaultHeight
        {
            get
            {
                return GetNullable<float>("DefaultHeight", 0.0f);
            }

            init
            {
                SetNullable("DefaultHeight", value);
            }
        }

        /// <summary>
        /// MinimumHeight and MaximumHeight are stored independently. Nothing in this type checks
        /// that the minimum stays at or below the maximum.
        /// </summary>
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

        /// <summary>
        /// Exposed as IEnumerable&lt;float&gt; but read back by requesting a float[] from the keyed
        /// storage. The fallback argument is a fresh one-element array [0.0f], built on every call
        /// of the getter.
        /// </summary>
        public System.Collections.Generic.IEnumerable<float> Anchors
        {
            get
            {
                return GetNullable<float[]>("Anchors", [0.0f]);
            }

            init
            {
                SetNullable("Anchors", value);
            }
        }

        /// <summary>
        /// An index into Anchors with a fallback of 0. This type does not check it against the
        /// length of Anchors, so code that uses it must handle an index past the end.
        /// </summary>
        public int DefaultAnchorIndex
        {
            get
            {
                return GetNullable<int>("DefaultAnchorIndex", 0);
            }

            init
            {
                SetNullable("DefaultAnchorIndex", value);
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
        /// BackgroundBlur uses keyed storage while BackgroundColor beside it is a field. Only the
        /// color takes part in this type's own Equals and GetHashCode.
        /// </summary>
        public float BackgroundBlur
        {
            get
            {
                return GetNullable<float>("BackgroundBlur", 0.0f);
            }

            init
            {
                SetNullable("BackgroundBlur", value);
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

        /// <summary>
        /// Holds whichever sequence reference was assigned. Equality and hashing use the sequence
        /// object's own Equals, so for arrays two separately built instances with the same shadows
        /// compare unequal. The copy constructor shares the same sequence between clone and
        /// original.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Shadow>? UnderShadows
        {
            get
            {
                return underShadows;
            }

            init
            {
                underShadows = value;
            }
        }

        /// <summary>
        /// BorderlineWidth and BorderlineOffset go to keyed storage with a 0.0f fallback, while
        /// BorderlineColor below is a field.
        /// </summary>
        public float BorderlineWidth
        {
            get
            {
                return GetNullable<float>("BorderlineWidth", 0.0f);
            }

            init
            {
                SetNullable("BorderlineWidth", value);
            }
        }

        public float BorderlineOffset
        {
            get
            {
                return GetNullable<float>("BorderlineOffset", 0.0f);
            }

            init
            {
                SetNullable("BorderlineOffset", value);
            }
        }

        public Color BorderlineColor
        {
            get
            {
                return borderlineColor;
            }

            init
            {
                borderlineColor = value;
            }
        }

        /// <summary>
        /// HeaderHeight and the drag handle's width and height share the keyed storage with a 0.0f
        /// fallback. DragHandleColor and DragHandleCornerRadius are fields instead.
        /// </summary>
        public float HeaderHeight
        {
            get
            {
                return GetNullable<float>("HeaderHeight", 0.0f);
            }

            init
            {
                SetNullable("HeaderHeight", value);
            }
        }

        public float DragHandleWidth
        {
            get
            {
                return GetNullable<float>("DragHandleWidth", 0.0f);
            }

            init
            {
                SetNullable("DragHandleWidth", value);
            }
        }

        public float DragHandleHeight
        {
            get
            {
                return GetNullable<float>("DragHandleHeight", 0.0f);
            }

            init
            {
                SetNullable("DragHandleHeight", value);
            }
        }

        public Color DragHandleColor
        {
            get
            {
                return dragHandleColor;
            }

            init
            {
                dragHandleColor = value;
            }
        }

        public CornerRadius DragHandleCornerRadius
        {
            get
            {
                return dragHandleCornerRadius;
            }

            init
            {
                dragHandleCornerRadius = value;
            }
        }

        /// <summary>
        /// Wraps the PrintMembers output as "BottomSheetVariables { ... }". The trailing space is
        /// always added because PrintMembers returns true.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("BottomSheetVariables");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Prints all nineteen properties, keyed and field-backed alike, each preceded by its name.
        /// Anchors and UnderShadows are appended as objects rather than through an explicit
        /// ToString call, and a null UnderShadows appends nothing after its label.
        /// </summary>
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("DefaultWidth = ");
            builder.Append(DefaultWidth.ToString());
            builder.Append(", DefaultHeight = ");
            builder.Append(DefaultHeight.ToString());
            builder.Append(", MinimumHeight = ");
            builder.Append(MinimumHeight.ToString());
            builder.Append(", MaximumHeight = ");
            builder.Append(MaximumHeight.ToString());
            builder.Append(", Anchors = ");
            builder.Append(Anchors);
            builder.Append(", DefaultAnchorIndex = ");
            builder.Append(DefaultAnchorIndex.ToString());
            builder.Append(", BackgroundColor = ");
            builder.Append(BackgroundColor.ToString());
            builder.Append(", BackgroundBlur = ");
            builder.Append(BackgroundBlur.ToString());
            builder.Append(", Padding = ");
            builder.Append(Padding.ToString());
            builder.Append(", CornerRadius = ");
            builder.Append(this.CornerRadius.ToString());
            builder.Append(", UnderShadows = ");
            builder.Append(UnderShadows);
            builder.Append(", BorderlineWidth = ");
            builder.Append(BorderlineWidth.ToString());
            builder.Append(", BorderlineOffset = ");
            builder.Append(BorderlineOffset.ToString());
            builder.Append(", BorderlineColor = ");
            builder.Append(BorderlineColor.ToString());
            builder.Append(", HeaderHeight = ");
            builder.Append(HeaderHeight.ToString());
            builder.Append(", DragHandleWidth = ");
            builder.Append(DragHandleWidth.ToString());
            builder.Append(", DragHandleHeight = ");
            builder.Append(DragHandleHeight.ToString());
            builder.Append(", DragHandleColor = ");
            builder.Append(DragHandleColor.ToString());
            builder.Append(", DragHandleCornerRadius = ");
            builder.Append(DragHandleCornerRadius.ToString());
            return true;
        }

        /// <summary>
        /// Mixes the base hash with the seven field values, multiplying by -1521134295 before each
        /// addition. Keyed values such as DefaultHeight or Anchors are not mixed in here.
        /// </summary>
        public override int GetHashCode()
        {
            return ((((((base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(backgroundColor)) * -1521134295 + System.Collections.Generic.EqualityComparer<Thickness>.Default.GetHashCode(padding)) * -1521134295 + System.Collections.Generic.EqualityComparer<CornerRadius>.Default.GetHashCode(cornerRadius)) * -1521134295 + System.Collections.Generic.EqualityComparer<System.Collections.Generic.IEnumerable<Shadow>?>.Default.GetHashCode(underShadows)) * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(borderlineColor)) * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(dragHandleColor)) * -1521134295 + System.Collections.Generic.EqualityComparer<CornerRadius>.Default.GetHashCode(dragHandleCornerRadius);
        }

        /// <summary>
        /// Checks the same seven fields in the same order as GetHashCode, after the reference
        /// shortcut and the base comparison. A null other stops at the base comparison, before
        /// other's fields are read.
        /// </summary>
        public virtual bool Equals(BottomSheetVariables? other)
        {
            return (object)this == other || (base.Equals(other) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(backgroundColor, other.backgroundColor) && System.Collections.Generic.EqualityComparer<Thickness>.Default.Equals(padding, other.padding) && System.Collections.Generic.EqualityComparer<CornerRadius>.Default.Equals(cornerRadius, other.cornerRadius) && System.Collections.Generic.EqualityComparer<System.Collections.Generic.IEnumerable<Shadow>?>.Default.Equals(underShadows, other.underShadows) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(borderlineColor, other.borderlineColor) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(dragHandleColor, other.dragHandleColor) && System.Collections.Generic.EqualityComparer<CornerRadius>.Default.Equals(dragHandleCornerRadius, other.dragHandleCornerRadius));
        }

        /// <summary>
        /// Field-by-field copy for with-expressions. underShadows is copied as a reference, so the
        /// clone and the original point at one sequence.
        /// </summary>
        protected BottomSheetVariables(BottomSheetVariables original)
            : base(original)
        {
            backgroundColor = original.backgroundColor;
            padding = original.padding;
            cornerRadius = original.cornerRadius;
            underShadows = original.underShadows;
            borderlineColor = original.borderlineColor;
            dragHandleColor = original.dragHandleColor;
            dragHandleCornerRadius = original.dragHandleCornerRadius;
        }

        /// <summary>
        /// Fields start at their default values and underShadows starts as null. No keyed value is
        /// stored by this constructor.
        /// </summary>
        public BottomSheetVariables()
        {
        }
    }
}
