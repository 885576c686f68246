using System;

namespace Tizen.UI
{
    /// <summary>
    /// A rectangle given by its top-left corner and its size.
    /// </summary>
    public struct Rect : IEquatable<Rect>
    {
        public static readonly Rect Zero = new Rect(0f, 0f, 0f, 0f);

        public Rect(float x, float y, float width, float height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public Rect(Point location, Size size) : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public float Left => X;

        public float Top => Y;

        public float Right => X + Width;

        public float Bottom => Y + Height;

        public Point Location => new Point(X, Y);

        public Size Size => new Size(Width, Height);

        public Point Center => new Point(X + Width / 2f, Y + Height / 2f);

        /// <summary>
        /// True when the rectangle has no area (a width or height of zero or less).
        /// </summary>
        public bool IsEmpty => Width <= 0f || Height <= 0f;

        /// <summary>
        /// True when <paramref name="other"/> lies wholly inside this rectangle; shared edges count as inside.
        /// </summary>
        public bool Contains(Rect other) => other.Left >= Left && other.Top >= Top && other.Right <= Right && other.Bottom <= Bottom;

        public void Deconstruct(out float x, out float y, out float width, out float height)
        {
            x = X;
            y = Y;
            width = Width;
            height = Height;
        }

        public bool Equals(Rect other) => X == other.X && Y == other.Y && Width == other.Width && Height == other.Height;

        public override bool Equals(object obj) => obj is Rect other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(X, Y, Width, Height);

        public override string ToString() => $"Rect({X}, {Y}, {Width}, {Height})";

        public static bool operator ==(Rect left, Rect right) => left.Equals(right);

        public static bool operator !=(Rect left, Rect right) => !left.Equals(right);
    }
}
