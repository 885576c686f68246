// Stand-in for the device platform: there is no display server to inject input into, so it is written to the log.
namespace Tizen.NUI.WindowSystem;

public class InputGenerator
{
    public enum DeviceType
    {
        Touch,
        Keyboard,
    }

    public InputGenerator(DeviceType type)
    {
        Type = type;
    }

    public DeviceType Type { get; }

    /// <summary>
    /// Writes "I/InputGenerator: GenerateKey KEYNAME PRESSED" (1 press, 0 release) to the log.
    /// </summary>
    public void GenerateKey(string keyName, int pressed)
    {
        Log.Info("InputGenerator", $"GenerateKey {keyName} {pressed}");
    }
}
