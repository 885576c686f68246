namespace Tizen.UI.Layouts.Flex
{
    /// <summary>
    /// The base size of an item: automatic, a length, or a fraction of its parent (relative).
    /// </summary>
    public struct Basis
    {
        public static readonly Basis Auto = new Basis { IsAuto = true };

        public Basis(float length, bool isRelative)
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
