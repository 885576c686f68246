// Stand-in for the device platform: there is no platform main loop to post to.
namespace Tizen.Applications;

public static class TizenSynchronizationContext
{
    /// <summary>
    /// Installs nothing and leaves SynchronizationContext.Current as it is. The UI library installs
    /// its own context, which posts to the renderer's main loop, when its backend sees Created and
    /// Current is still null; a context installed here would never be pumped.
    /// </summary>
    public static void Initialize()
    {
    }
}
