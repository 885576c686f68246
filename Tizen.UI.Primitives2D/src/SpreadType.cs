namespace Tizen.UI.Primitives2D;

/// <summary>
/// How a gradient fills the area outside its bounds; sent to the renderer as its integer
/// (0 pad, 1 reflect, 2 repeat).
/// </summary>
public enum SpreadType
{
    Pad = 0
}
