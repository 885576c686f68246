namespace Tizen.UI.Components;

/// <summary>
/// Event data of a press, click or selection: the device that caused it, and whether a handler
/// has consumed it.
/// </summary>
public class InputEventArgs : EventArgs
{
    public InputEventArgs(KeyDeviceClass device)
    {
        InputDevice = device;
    }

    public KeyDeviceClass InputDevice { get; }

    public bool Handled { get; set; }
}
