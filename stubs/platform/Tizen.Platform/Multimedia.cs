// Stand-in for the device platform: a media player that plays nothing and keeps what is set.
using Tizen.Common;

namespace Tizen.Multimedia;

/// <summary>
/// Nothing here prepares or starts a player, so it stays Idle.
/// </summary>
public enum PlayerState
{
    Idle,
}

public class Player
{
    public PlayerState State { get; } = PlayerState.Idle;

    public Display Display { get; set; }

    public PlayerDisplaySettings DisplaySettings { get; } = new PlayerDisplaySettings();
}

public class Display
{
    public Display(IWindowProvider window)
    {
        Window = window;
    }

    public IWindowProvider Window { get; }
}

public enum PlayerDisplayMode
{
    FullScreen,
    Roi,
}

public enum Rotation
{
    Rotate0,
    Rotate90,
    Rotate180,
    Rotate270,
}

public readonly struct Rectangle
{
    public Rectangle(int x, int y, int width, int height)
    {
        X = x;
        Y = y;
        Width = width;
        Height = height;
    }

    public int X { get; }

    public int Y { get; }

    public int Width { get; }

    public int Height { get; }
}

public class PlayerDisplaySettings
{
    public PlayerDisplayMode Mode { get; set; }

    public Rotation Rotation { get; set; }

    /// <summary>
    /// The last region of interest given to SetRoi.
    /// </summary>
    public Rectangle Roi { get; private set; }

    public void SetRoi(Rectangle roi)
    {
        Roi = roi;
    }
}
