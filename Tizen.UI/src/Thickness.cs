using System;

namespace Tizen.UI
{
    /// <summary>
    /// Space on the four sides of a box, such as a padding or a margin.
    /// </summary>
    public struct Thickness : IEquatable<Thickness>
    {
        public static readonly Thickness Zero = new Thickness(0f);

        /// <summary>
        /// The same space on all four sides.
        /// </summary>
        public Thickness(float uniform) : this(uniform, uniform, uniform, uniform)
        {
        }

        /// <summary>
        /// <paramref name="horizontal"/> on the left and right, <paramref name="vertical"/> on the top and bottom.
        /// </summary>
        public Thickness(float horizontal, float vertical) : this(horizontal, vertical, horizontal, vertical)
        {
        }

        public Thickness(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Right { get; set; }

        public float Bottom { get; set; }

        /// <summary>
        /// Left plus right.
        /// </summary>
        public float HorizontalThickness => Left + Right;

        /// <summary>
        /// Top plus bottom.
        /// </summary>
        public float VerticalThickness => Top + Bottom;

        public bool Equals(Thickness other) => Left == other.Left && Top == other.Top && Right == other.Right && Bottom == other.Bottom;

        public override bool Equals(object obj) => obj is Thickness other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);

        public override string ToString() => $"Thickness({Left}, {Top}, {Right}, {Bottom})";

        public static implicit operator Thickness(float uniform) => new Thickness(uniform);

        public static Thickness operator +(Thickness left, Thickness right) => new Thickness(left.Left + right.Left, left.Top + right.Top, left.Right + right.Right, left.Bottom + right.Bottom);

        public static bool operator ==(Thickness left, Thickness right) => left.Equals(right);

        public static bool operator !=(Thickness left, Thickness right) => !left.Equals(right);
    }
}
