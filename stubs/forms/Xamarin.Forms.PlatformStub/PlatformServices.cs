// Stand-in for the Xamarin.Forms device platform: the services Device.PlatformServices holds.
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.PlatformStub
{
    /// <summary>
    /// Runs work, ticks and timers on the <see cref="MainLoop"/>. There is no screen, no network and
    /// no storage: native sizes are empty and those services are not supported.
    /// </summary>
    internal sealed class PlatformServices : IPlatformServices
    {
        private readonly MainLoop _loop;

        public PlatformServices(MainLoop loop) => _loop = loop;

        public bool IsInvokeRequired => !_loop.IsCurrent;

        public string RuntimePlatform => Device.Tizen;

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public void BeginInvokeOnMainThread(Action action) => _loop.Post(_ => action(), null);

        public Ticker CreateTicker() => new LoopTicker(_loop);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _loop.Post(_ =>
            {
                if (timer != null && !callback())
                {
                    timer.Dispose();
                    timer = null;
                }
            }, null), null, interval, interval);
        }

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        /// <summary>Font sizes in points of the named sizes.</summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro or NamedSize.Caption => 10,
            NamedSize.Small => 12,
            NamedSize.Medium or NamedSize.Subtitle => 16,
            NamedSize.Large or NamedSize.Title => 22,
            NamedSize.Header => 28,
            _ => 14,
        };

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// This stub always returns an empty SizeRequest. The device platform instead measures the
        /// native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        /// <summary>
        /// This stub throws NotSupportedException, while the device platform downloads the stream.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();
    }
}
