using System;

namespace Tizen.UI.Visuals
{
    /// <summary>
    /// The bitmask flags of visual transform properties.
    /// </summary>
    [Flags]
    public enum TransformFlags
    {
        /// <summary>
        /// No flags are used.
        /// </summary>
        None = 0,
        /// <summary>
        /// Each basic flag is a single bit. Combinations OR them: PositionProportional = 1|2 = 3,
        /// SizeProportional = 4|8 = 12.
        /// </summary>
        XProportional = 1 << 0,                                                          ///< The offset X is proportional.
        YProportional = 1 << 1,                                                          ///< The offset Y is proportional.
        WidthProportional = 1 << 2,                                                      ///< The width of the size is proportional.
        HeightProportional = 1 << 3,                                                     ///< The height of the size is proportional
        PositionProportional = XProportional | YProportional,                          ///< The position (x,y) is proportional.
        SizeProportional = WidthProportional | HeightProportional,          ///< The size (width,height) is proportional.
        /// <summary>
        /// ~0 is -1 with every bit set, including bits beyond the four defined, so All is not equal
        /// to 15.
        /// </summary>
        All = ~None                                                                     ///< All flags are used.
    };
}
