/*
 * Maps a smart tip's arrow position to the padding its bubble needs, so that the bubble keeps the
 * arrow's height free on the side the arrow sits. Left and Right arrows take horizontal space, and
 * the Top and Bottom families, each with three variants, take vertical space. The methods are pure
 * functions of the position and arrow height and share no state.
 */
namespace Tizen.UI.Components.Material;

internal static class SmartTipArrowPositionExtensions
{
    public static float GetHorizontalBubblePadding(this SmartTipArrowPosition position, float arrowHeight)
    {
        return position switch
        {
            SmartTipArrowPosition.Left or SmartTipArrowPosition.Right => arrowHeight,
            _ => 0,
        };
    }

    public static float GetVerticalBubblePadding(this SmartTipArrowPosition position, float arrowHeight)
    {
        // Here every value other than None, Left and Right gets the arrow height, while the
        // per-side getters below give any unlisted value zero.
        return position switch
        {
            SmartTipArrowPosition.None or SmartTipArrowPosition.Left or SmartTipArrowPosition.Right => 0,
            _ => arrowHeight,
        };
    }

    public static bool IsSideArrow(this SmartTipArrowPosition position)
    {
        return position switch
        {
            SmartTipArrowPosition.Left or SmartTipArrowPosition.Right => true,
            _ => false,
        };
    }

    /// <summary>
    /// Puts arrowHeight only on the side facing the arrow, matching the per-side getters below; for
    /// example, Top with height 12 gives a top padding of 12 and zero elsewhere.
    /// </summary>
    public static Thickness GetBubblePadding(this SmartTipArrowPosition position, float arrowHeight)
    {
        return position switch
        {
            SmartTipArrowPosition.Left => new Thickness(arrowHeight, 0, 0, 0),
            SmartTipArrowPosition.Right => new Thickness(0, 0, arrowHeight, 0),
            SmartTipArrowPosition.TopLeft or SmartTipArrowPosition.Top or SmartTipArrowPosition.TopRight => new Thickness(0, arrowHeight, 0, 0),
            SmartTipArrowPosition.BottomLeft or SmartTipArrowPosition.Bottom or SmartTipArrowPosition.BottomRight => new Thickness(0, 0, 0, arrowHeight),
            _ => (Thickness)0,
        };
    }

    /// <summary>
    /// Each per-side getter returns arrowHeight for the positions whose arrow lies on that edge and
    /// zero for all others, so at most one of the four is non-zero.
    /// </summary>
    public static float GetBubbleLeftPadding(this SmartTipArrowPosition position, float arrowHeight)
    {
        return position switch
        {
            SmartTipArrowPosition.Left => arrowHeight,
            _ => 0,
        };
    }

    public static float GetBubbleTopPadding(this SmartTipArrowPosition position, float arrowHeight)
    {
        return position switch
        {
            SmartTipArrowPosition.TopLeft or SmartTipArrowPosition.Top or SmartTipArrowPosition.TopRight => arrowHeight,
            _ => 0,
        };
    }

    public static float GetBubbleRightPadding(this SmartTipArrowPosition position, float arrowHeight)
    {
        return position switch
        {
            SmartTipArrowPosition.Right => arrowHeight,
            _ => 0,
        };
    }

    public static float GetBubbleBottomPadding(this SmartTipArrowPosition position, float arrowHeight)
    {
        return position switch
        {
            SmartTipArrowPosition.BottomLeft or SmartTipArrowPosition.Bottom or SmartTipArrowPosition.BottomRight => arrowHeight,
            _ => 0,
        };
    }
}
