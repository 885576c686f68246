// Stand-in for the device platform: an app control delivered to this application.
namespace Tizen.Applications;

public class ReceivedAppControl : AppControl
{
    public ReceivedAppControl(SafeAppControlHandle handle)
    {
        SafeAppControlHandle = handle;
    }

    public SafeAppControlHandle SafeAppControlHandle { get; }
}
