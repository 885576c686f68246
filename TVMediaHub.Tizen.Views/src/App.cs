using Xamarin.Forms;

namespace TVMediaHub.Tizen
{
    /// <summary>
    /// The application. Its main page is the navigation stack that the views are pushed on and
    /// popped from.
    /// </summary>
    public class App : Application
    {
        public static NavigationPage AppMainPage { get; private set; }

        public App(Page rootPage)
        {
            AppMainPage = new NavigationPage(rootPage);
            MainPage = AppMainPage;
        }
    }
}
