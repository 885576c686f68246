namespace Tizen.UI.Layouts
{
    /// <summary>
    /// The base size of a flex item: automatic, a length, or a fraction of its parent (relative).
    /// </summary>
    public struct FlexBasis
    {
        public static readonly FlexBasis Auto = new FlexBasis { IsAuto = true };

        public FlexBasis(float length, bool isRelative = false)
        {
            Length = length;
            IsRelative = isRelative;
            IsAuto = false;
        }

        public bool IsAuto { get; private set; }

        public bool IsRelative { get; }

        public float Length { get; }
    }
}
