// Stand-in for the device platform: what platform services need to know of a window.
namespace Tizen.Common;

public interface IWindowProvider
{
    IntPtr WindowHandle { get; }

    float X { get; }

    float Y { get; }

    float Width { get; }

    float Height { get; }

    int Rotation { get; }
}
