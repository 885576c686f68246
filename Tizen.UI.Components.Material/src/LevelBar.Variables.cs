using System.Runtime.CompilerServices;
using Tizen.UI;

namespace Tizen.UI.Components.Material;

/// <summary>
/// Describes the style of the LevelBar component.
/// </summary>
public partial record class LevelBarVariables : Variables
{
    /// <summary>
    /// Represents the padding of the LevelBar component.
    /// </summary>
    public Thickness Padding { get; init; }

    /// <summary>
    /// Represents the thickness of the track in the LevelBar component.
    /// </summary>
    public float TrackThickness { get; init; }

    /// <summary>
    /// Represents the color of the track in the LevelBar component.
    /// </summary>
    public Color TrackColor { get; init; }

    /// <summary>
    /// Represents the color of the trail in the LevelBar component.
    /// </summary>
    public Color TrailColor { get; init; }

    /// <summary>
    /// Represents the color of the handle in the LevelBar component.
    /// </summary>
    public Color HandleColor { get; init; }

    /// <summary>
    /// Represents the width of the handle in the LevelBar component.
    /// </summary>
    public float HandleWidth { get; init; }

    /// <summary>
    /// Represents the height of the handle in the LevelBar component.
    /// </summary>
    public float HandleHeight { get; init; }

    /// <summary>
    /// Represents the color of the divider in the LevelBar component.
    /// </summary>
    public Color DividerColor { get; init; }

    /// <summary>
    /// Represents the offset value for the divider in the LevelBar component.
    /// </summary>
    public float DividerOffset { get; init; }

    /// <summary>
    /// Represents whether the handle alignment is enabled in the LevelBar component.
    /// </summary>
    public bool HandleAlignmentEnabled { get; init; } = true;
}
