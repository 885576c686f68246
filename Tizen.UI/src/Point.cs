/*
 * A mutable two-float value type with exact component equality, component-wise addition and
 * subtraction, and Euclidean distance computed in double.
 */
using System;

namespace Tizen.UI
{
    /// <summary>
    /// A position in two dimensions.
    /// </summary>
    public struct Point : IEquatable<Point>
    {
        /// <summary>
        /// Being a struct, Zero is copied on each read, so changing the copy's coordinates leaves
        /// Zero itself unchanged.
        /// </summary>
        public static readonly Point Zero = new Point(0f, 0f);

        public Point(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        /// <summary>
        /// The straight-line distance to <paramref name="other"/>.
        /// </summary>
        public double Distance(Point other)
        {
            // The subtraction happens in float and is then widened. For example, (0,0) to (3,4)
            // gives dx −3, dy −4, and the square root of 9 + 16 is 5.
            double dx = X - other.X;
            double dy = Y - other.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Compares with float ==, so a Point holding NaN is unequal even to itself.
        /// </summary>
        public bool Equals(Point other) => X == other.X && Y == other.Y;

        public override bool Equals(object obj) => obj is Point other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(X, Y);

        public override string ToString() => $"Point({X}, {Y})";

        public static Point operator +(Point left, Point right) => new Point(left.X + right.X, left.Y + right.Y);

        public static Point operator -(Point left, Point right) => new Point(left.X - right.X, left.Y - right.Y);

        public static bool operator ==(Point left, Point right) => left.Equals(right);

        public static bool operator !=(Point left, Point right) => !left.Equals(right);
    }
}
