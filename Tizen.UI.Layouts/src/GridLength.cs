namespace Tizen.UI.Layouts
{
    /// <summary>
    /// The height of a grid row or the width of a grid column.
    /// </summary>
    public readonly struct GridLength
    {
        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);

        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);

        public GridLength(float value, GridUnitType gridUnitType = GridUnitType.Absolute)
        {
            Value = value;
            GridUnitType = gridUnitType;
        }

        /// <summary>
        /// Gets the length for Absolute, or the weight for Star.
        /// </summary>
        public float Value { get; }

        public GridUnitType GridUnitType { get; }

        public bool IsAbsolute => GridUnitType == GridUnitType.Absolute;

        public bool IsAuto => GridUnitType == GridUnitType.Auto;

        public bool IsStar => GridUnitType == GridUnitType.Star;
    }
}
