// Stand-in for the Xamarin.Forms device platform: the system resources an Application starts with.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.PlatformStub
{
    /// <summary>A device has system styles; this host has none, so the dictionary is empty.</summary>
    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
