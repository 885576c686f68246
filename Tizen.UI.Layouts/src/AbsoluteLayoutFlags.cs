using System;

namespace Tizen.UI.Layouts
{
    /// <summary>
    /// Which values of <see cref="AbsoluteParam.LayoutBounds"/> are proportional. A proportional
    /// size is a fraction of the layout's size; a proportional position p places the child at
    /// p * (layout size - child size), so 0 is the start, 0.5 the centre and 1 the end.
    /// </summary>
    [Flags]
    public enum AbsoluteLayoutFlags
    {
        None = 0,
        XProportional = 1 << 0,
        YProportional = 1 << 1,
        WidthProportional = 1 << 2,
        HeightProportional = 1 << 3,
        PositionProportional = XProportional | YProportional,
        AllPosition = PositionProportional,
        /// <summary>
        /// Centres a child of natural size (bounds 0.5, 0.5, -1, -1) on both axes.
        /// </summary>
        FillBoth = PositionProportional,
        SizeProportional = WidthProportional | HeightProportional,
        All = PositionProportional | SizeProportional,
        /// <summary>
        /// Not read by the layout; kept so callers can clear it from a set of flags.
        /// </summary>
        AnchorY = 1 << 4,
    }
}
