namespace Tizen.UI.Components.Recycler;

/// <summary>
/// Layout state of a group body: the group, its children and the edges they reach. A NaN edge
/// is not laid out yet.
/// </summary>
public class GroupInfo
{
    public int Position { get; set; }

    public int Count { get; set; }

    /// <summary>
    /// Adapter position of the first child, -1 while unknown.
    /// </summary>
    public int Start { get; set; } = -1;

    /// <summary>
    /// Adapter position of the last child, -1 while unknown.
    /// </summary>
    public int End { get; set; } = -1;

    public float Left { get; set; } = float.NaN;

    public float Top { get; set; } = float.NaN;

    public float Right { get; set; } = float.NaN;

    public float Bottom { get; set; } = float.NaN;

    public bool NeedLayout { get; set; } = true;
}
