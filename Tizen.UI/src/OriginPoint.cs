namespace Tizen.UI;

/// <summary>
/// This is helper class to set a origin poinit of view.
/// </summary>
public static class OriginPoint
{
    /// <summary>
    /// Sets the origin point of a view to top-left corner.
    /// </summary>
    public static Point TopLeft { get; } = new Point(0f, 0f);

    /// <summary>
    /// Sets the origin point of a view to top-center.
    /// </summary>
    public static Point TopCenter { get; } = new Point(0.5f, 0f);

    /// <summary>
    /// Sets the origin point of a view to top-right corner.
    /// </summary>
    public static Point TopRight { get; } = new Point(1f, 0f);

    /// <summary>
    /// Sets the origin point of a view to center-left corner.
    /// </summary>
    public static Point CenterLeft { get; } = new Point(0f, 0.5f);

    /// <summary>
    /// Sets the origin point of a view to center. This is default value.
    /// </summary>
    public static Point Center { get; } = new Point(0.5f, 0.5f);

    /// <summary>
    /// Sets the origin point of a view to center-right corner.
    /// </summary>
    public static Point CenterRight { get; } = new Point(1f, 0.5f);

    /// <summary>
    /// Sets the origin point of a view to bottom-left corner.
    /// </summary>
    public static Point BottomLeft { get; } = new Point(0f, 1f);

    /// <summary>
    /// Sets the origin point of a view to bottom-center.
    /// </summary>
    public static Point BottomCenter { get; } = new Point(0.5f, 1f);

    /// <summary>
    /// Sets the origin point of a view to bottom-right corner.
    /// </summary>
    public static Point BottomRight { get; } = new Point(1f, 1f);
}
