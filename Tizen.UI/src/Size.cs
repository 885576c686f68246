/*
 * A mutable width and height pair compared component-wise with exact float equality. Nothing
 * constrains the values, so negative or NaN sizes are kept as given.
 */
using System;

namespace Tizen.UI
{
    /// <summary>
    /// A width and a height.
    /// </summary>
    public struct Size : IEquatable<Size>
    {
        public Size(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        /// <summary>
        /// Uses float ==, so a NaN in either field makes a Size unequal to itself.
        /// </summary>
        public bool Equals(Size other) => Width == other.Width && Height == other.Height;

        public override bool Equals(object obj) => obj is Size other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Width, Height);

        public override string ToString() => $"Size({Width}, {Height})";

        public static bool operator ==(Size left, Size right) => left.Equals(right);

        public static bool operator !=(Size left, Size right) => !left.Equals(right);
    }
}
