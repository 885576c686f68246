/*
 * Holds the styling for the layer behind a bottom sheet. ScrimColor is kept in a readonly field,
 * while ScrimBlur and FlickVelocity are stored through the base record's SetNullable and read back
 * with GetNullable. Default is read from MaterialComponentVariables.BottomSheetContainerDefault on
 * first access and then served from a static cache.
 */
using System;
using Tizen.UI;

namespace Tizen.UI.Components.Material
{
    public record BottomSheetContainerVariables : Variables
    {
        /// <summary>
        /// Once set, this cache is returned on every later read of Default.
        /// </summary>
        static private BottomSheetContainerVariables? s_default;

        private readonly Color scrimColor;

        protected override Type EqualityContract
        {
            get
            {
                return typeof(BottomSheetContainerVariables);
            }
        }

        static public new BottomSheetContainerVariables Default
        {
            get
            {
                return s_default ?? (s_default = MaterialComponentVariables.BottomSheetContainerDefault);
            }
        }

        public Color ScrimColor
        {
            get
            {
                return scrimColor;
            }

            init
            {
                scrimColor = value;
            }
        }

        /// <summary>
        /// Unlike ScrimColor, this value goes to the base storage under the key "ScrimBlur". The
        /// getter passes 0.0f as the fallback argument.
        /// </summary>
        public float ScrimBlur
        {
            get
            {
                return GetNullable<float>("ScrimBlur", 0.0f);
            }

            init
            {
                SetNullable("ScrimBlur", value);
            }
        }

        /// <summary>
        /// Stored the same way as ScrimBlur, under its own key string. The getter and the init
        /// accessor must name the same key for the value to round-trip.
        /// </summary>
        public float FlickVelocity
        {
            get
            {
                return GetNullable<float>("FlickVelocity", 0.0f);
            }

            init
            {
                SetNullable("FlickVelocity", value);
            }
        }

        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("BottomSheetContainerVariables");
            stringBuilder.Append(" { ");
            if (PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("ScrimColor = ");
            builder.Append(ScrimColor.ToString());
            builder.Append(", ScrimBlur = ");
            builder.Append(ScrimBlur.ToString());
            builder.Append(", FlickVelocity = ");
            builder.Append(FlickVelocity.ToString());
            return true;
        }

        /// <summary>
        /// Only scrimColor is mixed into the hash here, and only scrimColor is compared in Equals
        /// below. Whether ScrimBlur and FlickVelocity affect equality rests on the base record.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() * -1521134295 + System.Collections.Generic.EqualityComparer<Color>.Default.GetHashCode(scrimColor);
        }

        public virtual bool Equals(BottomSheetContainerVariables? other)
        {
            return (object)this == other || (base.Equals(other) && System.Collections.Generic.EqualityComparer<Color>.Default.Equals(scrimColor, other.scrimColor));
        }

        /// <summary>
        /// Copies scrimColor explicitly. The two key-stored values are carried over only by
        /// whatever the base copy constructor copies.
        /// </summary>
        protected BottomSheetContainerVariables(BottomSheetContainerVariables original)
            : base(original)
        {
            scrimColor = original.scrimColor;
        }

        public BottomSheetContainerVariables()
        {
        }
    }
}
