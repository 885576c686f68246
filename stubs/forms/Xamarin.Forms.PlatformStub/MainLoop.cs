// Stand-in for the Xamarin.Forms device platform: the UI thread's main loop.
using System.Collections.Concurrent;

namespace Xamarin.Forms.PlatformStub
{
    /// <summary>
    /// The main loop. Work posted from any thread (BeginInvokeOnMainThread, ticks, timers, await
    /// continuations) runs on the thread that calls <see cref="RunUntil"/>.
    /// </summary>
    public sealed class MainLoop : SynchronizationContext
    {
        private readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue = new();

        public bool IsCurrent => Current == this;

        public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

        /// <summary>Runs posted work on this thread until <paramref name="done"/> holds.</summary>
        public void RunUntil(Func<bool> done, int timeoutMs)
        {
            SetSynchronizationContext(this);
            var deadline = Environment.TickCount64 + timeoutMs;
            while (!done())
            {
                if (Environment.TickCount64 > deadline)
                    throw new TimeoutException($"The main loop ran {timeoutMs} ms without reaching its end.");
                if (_queue.TryTake(out var work, 10))
                    work.Callback(work.State);
            }
        }
    }
}
