/*
 * Fill rule choices; each paint sends the member as an int to SetFillRule.
 */
namespace Tizen.UI.Primitives2D;

public enum FillRule
{
    Winding,
    EvenOdd
}
