namespace Tizen.UI.Components;

/// <summary>
/// The kind of device an input came from. Several names stand for the same value, so a press
/// reported as Keyboard matches a map keyed by Key, and Touchscreen matches Touch.
/// </summary>
public enum KeyDeviceClass
{
    /// <summary>
    /// No device, for example a change made in code.
    /// </summary>
    Unknown = 0,
    None = Unknown,

    Keyboard = 1,
    Key = Keyboard,

    Mouse = 2,

    Touchscreen = 3,
    Touch = Touchscreen,
}
