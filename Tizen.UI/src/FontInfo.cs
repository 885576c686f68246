/*
 * Value types describing a font by family, file path and style, where style is width, weight and
 * slant. Equality compares every member, and hashing combines the same members through a tuple, so
 * equal values always hash alike.
 */
using System;

namespace Tizen.UI
{
    public struct FontInfo : IEquatable<FontInfo>
    {
        public string Family { get; set; }
        public string Path { get; set; }
        public FontStyle Style { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is FontInfo other)
            {
                return Equals(other);
            }

            return false;
        }

        public bool Equals(FontInfo other)
        {
            // Strings compare by value with ==, so two null families or paths count as equal;
            // Style uses FontStyle's memberwise equality.
            return Family == other.Family
                && Path == other.Path
                && Style == other.Style;
        }

        public static bool operator ==(FontInfo lhsFontInfo, FontInfo rhsFontInfo)
        {
            return lhsFontInfo.Equals(rhsFontInfo);
        }

        public static bool operator !=(FontInfo lhsFontInfo, FontInfo rhsFontInfo)
        {
            return !lhsFontInfo.Equals(rhsFontInfo);
        }

        public override int GetHashCode()
        {
            // Hashes the same three members Equals compares, keeping dictionary and set lookups
            // consistent with equality.
            return (Family, Path, Style).GetHashCode();
        }
    }

    public struct FontStyle : IEquatable<FontStyle>
    {
        public FontWidth Width { get; set; }
        public FontWeight Weight { get; set; }
        public FontSlant Slant { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is FontStyle other)
            {
                return Equals(other);
            }
            return false;
        }

        public bool Equals(FontStyle other)
        {
            return Width == other.Width
                && Weight == other.Weight
                && Slant == other.Slant;
        }

        public static bool operator ==(FontStyle lhsFontStyle, FontStyle rhsFontStyle)
        {
            return lhsFontStyle.Equals(rhsFontStyle);
        }

        public static bool operator !=(FontStyle lhsFontStyle, FontStyle rhsFontStyle)
        {
            return !lhsFontStyle.Equals(rhsFontStyle);
        }

        public override int GetHashCode()
        {
            // Combines the three members that Equals compares.
            return (Width, Weight, Slant).GetHashCode();
        }
    }
    
}
