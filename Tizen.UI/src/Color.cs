using System;
using System.Globalization;

namespace Tizen.UI
{
    /// <summary>
    /// A colour with red, green, blue and alpha components from 0 to 1.
    /// A token colour (<see cref="IsToken"/>) names an entry of the colour token table instead of
    /// holding RGB; its <see cref="A"/> is a factor applied to the alpha of the table's colour.
    /// <c>default(Color)</c> is <see cref="Default"/>, meaning "no colour", and differs from <see cref="Transparent"/>.
    /// </summary>
    public struct Color : IToken, IEquatable<Color>
    {
        // False only for default(Color); every constructor sets it.
        private readonly bool _isSet;

        public static readonly Color Default = default;
        public static readonly Color Transparent = new Color(0f, 0f, 0f, 0f);
        public static readonly Color Black = new Color(0f, 0f, 0f, 1f);
        public static readonly Color White = new Color(1f, 1f, 1f, 1f);

        public Color(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
            Id = null;
            _isSet = true;
        }

        /// <summary>
        /// From a 24-bit 0xRRGGBB value and an alpha from 0 to 1.
        /// </summary>
        public Color(uint rgb24, float alpha) : this(((rgb24 >> 16) & 0xFF) / 255f, ((rgb24 >> 8) & 0xFF) / 255f, (rgb24 & 0xFF) / 255f, alpha)
        {
        }

        private Color(string id, float alpha) : this(0f, 0f, 0f, alpha)
        {
            Id = id;
        }

        public float R { get; }

        public float G { get; }

        public float B { get; }

        public float A { get; }

        /// <summary>
        /// The token name, or null for a plain colour.
        /// </summary>
        public string Id { get; }

        public bool IsToken => Id != null;

        /// <summary>
        /// True for <see cref="Default"/>, the "no colour" value.
        /// </summary>
        public bool IsDefault => !_isSet;

        /// <summary>
        /// A token colour that is resolved from the colour token table by <paramref name="id"/>.
        /// </summary>
        public static Color Token(string id) => new Color(id, 1f);

        public static Color FromRgba(float r, float g, float b, float a) => new Color(r, g, b, a);

        /// <summary>
        /// From components from 0 to 255, fully opaque.
        /// </summary>
        public static Color FromRgb(int r, int g, int b) => new Color(r / 255f, g / 255f, b / 255f, 1f);

        /// <summary>
        /// From "#RRGGBB" or "#RRGGBBAA" (the '#' may be left out).
        /// </summary>
        /// <exception cref="ArgumentException">The string is not in one of these forms.</exception>
        public static Color FromHex(string hex)
        {
            var digits = hex?.StartsWith('#') == true ? hex.Substring(1) : hex;
            if ((digits?.Length != 6 && digits?.Length != 8) || !uint.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
            {
                throw new ArgumentException($"'{hex}' is not a #RRGGBB or #RRGGBBAA colour.", nameof(hex));
            }

            return digits.Length == 6 ? new Color(value, 1f) : new Color(value >> 8, (value & 0xFF) / 255f);
        }

        /// <summary>
        /// The same colour (or token) with alpha <paramref name="alpha"/>.
        /// </summary>
        public Color WithAlpha(float alpha) => IsToken ? new Color(Id, alpha) : new Color(R, G, B, alpha);

        /// <summary>
        /// The same colour (or token) with its alpha multiplied by <paramref name="factor"/>.
        /// </summary>
        public Color MultiplyAlpha(float factor) => WithAlpha(A * factor);

        /// <summary>
        /// The colour this token stands for, given the table's colour <paramref name="resolved"/>:
        /// its RGB, and its alpha times this token's alpha.
        /// </summary>
        public Color CalculateTokenAlpha(Color resolved) => new Color(resolved.R, resolved.G, resolved.B, resolved.A * A);

        public bool Equals(Color other) => _isSet == other._isSet && R == other.R && G == other.G && B == other.B && A == other.A && Id == other.Id;

        public override bool Equals(object obj) => obj is Color other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(_isSet, R, G, B, A, Id);

        public override string ToString()
        {
            if (IsDefault)
            {
                return "Color(Default)";
            }
            return IsToken ? $"Color(Token {Id}, A={A})" : $"Color({R}, {G}, {B}, {A})";
        }

        public static bool operator ==(Color left, Color right) => left.Equals(right);

        public static bool operator !=(Color left, Color right) => !left.Equals(right);
    }
}
