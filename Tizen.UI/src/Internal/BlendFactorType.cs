/*
 * Gives each blend factor an explicit integer, 0 through 14 with no gaps, so casting a member to
 * int yields a fixed value that does not depend on member order.
 */
namespace Tizen.UI.Internal
{
    /// <summary>
    /// A factor of the blend equation.
    /// </summary>
    public enum BlendFactorType
    {
        Zero = 0,
        One = 1,
        SrcColor = 2,
        OneMinusSrcColor = 3,
        SrcAlpha = 4,
        OneMinusSrcAlpha = 5,
        DestAlpha = 6,
        OneMinusDestAlpha = 7,
        DestColor = 8,
        OneMinusDestColor = 9,
        SrcAlphaSaturate = 10,
        ConstantColor = 11,
        OneMinusConstantColor = 12,
        ConstantAlpha = 13,
        OneMinusConstantAlpha = 14,
    }
}
