namespace Tizen.UI.Primitives2D;

/// <summary>
/// Sent to the renderer as its integer (0 miter, 1 round, 2 bevel).
/// </summary>
public enum StrokeJoin
{
    Round = 1,
    Bevel = 2
}
