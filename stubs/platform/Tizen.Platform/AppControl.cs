// Stand-in for the device platform: there is no other app to launch, so a request is written to the log.
namespace Tizen.Applications;

public class AppControl
{
    public string ApplicationId { get; set; }

    public string Operation { get; set; }

    /// <summary>
    /// Called with each request that passed the checks, after it is logged. A test makes a launch
    /// fail by setting this to a handler that throws; null (the default) lets every request succeed.
    /// </summary>
    public static Action<AppControl> LaunchRequestHandler { get; set; }

    /// <summary>
    /// Throws ArgumentException when the ApplicationId is null or empty; otherwise writes
    /// "I/AppControl: SendLaunchRequest ApplicationId=... Operation=..." to the log.
    /// </summary>
    public static void SendLaunchRequest(AppControl launchRequest)
    {
        if (string.IsNullOrEmpty(launchRequest.ApplicationId))
        {
            throw new ArgumentException("No application has an empty ApplicationId.");
        }

        Log.Info("AppControl", $"SendLaunchRequest ApplicationId={launchRequest.ApplicationId} Operation={launchRequest.Operation}");
        LaunchRequestHandler?.Invoke(launchRequest);
    }
}
