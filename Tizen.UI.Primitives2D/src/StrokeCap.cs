namespace Tizen.UI.Primitives2D;

/// <summary>
/// Sent to the renderer as its integer (0 butt, 1 round, 2 square).
/// </summary>
public enum StrokeCap
{
    Round = 1,
    Square = 2
}
