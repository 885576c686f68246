// Stand-in for the Xamarin.Forms device platform: the animation ticker.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.PlatformStub
{
    /// <summary>Signals the running animations on the main loop about 60 times a second.</summary>
    internal sealed class LoopTicker : Ticker
    {
        private readonly MainLoop _loop;
        private Timer _timer;

        public LoopTicker(MainLoop loop) => _loop = loop;

        protected override void EnableTimer() =>
            _timer = new Timer(_ => _loop.Post(_ => SendSignals(), null), null, 16, 16);

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }
}
