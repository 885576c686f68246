// Stand-in for the device platform: the operation names of an app control.
namespace Tizen.Applications;

public static class AppControlOperations
{
    public const string Main = "http://tizen.org/appcontrol/operation/main";
}
