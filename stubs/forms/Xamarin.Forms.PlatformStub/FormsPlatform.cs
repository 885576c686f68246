// Stand-in for the Xamarin.Forms device platform: what Forms.Init and the application window do on a device.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.PlatformStub
{
    /// <summary>Sets up the stand-in platform and runs its main loop.</summary>
    public static class FormsPlatform
    {
        public static MainLoop Loop { get; } = new MainLoop();

        static FormsPlatform()
        {
            Device.PlatformServices = new PlatformServices(Loop);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        /// <summary>
        /// Puts the stand-in services in place and makes the calling thread the UI thread
        /// (work posted to it runs while it is in <see cref="RunUntil"/>).
        /// </summary>
        public static void Init()
        {
            SynchronizationContext.SetSynchronizationContext(Loop);
        }

        /// <summary>
        /// Shows the application's main page as the device window does: the page appears, and on a
        /// navigation page a pushed page appears over the one below, which disappears, and a popped
        /// page disappears, uncovering the one below.
        /// </summary>
        public static void LoadApplication(Application app)
        {
            if (app.MainPage is NavigationPage nav)
            {
                nav.Pushed += (s, e) =>
                {
                    nav.Navigation.NavigationStack[^2].SendDisappearing();
                    e.Page.SendAppearing();
                };
                nav.Popped += (s, e) =>
                {
                    e.Page.SendDisappearing();
                    nav.CurrentPage.SendAppearing();
                };
            }
            app.MainPage.SendAppearing();
        }

        /// <summary>Runs the main loop until <paramref name="done"/> holds; throws after the timeout.</summary>
        public static void RunUntil(Func<bool> done, int timeoutMs = 30000) => Loop.RunUntil(done, timeoutMs);
    }
}
