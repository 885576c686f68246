using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Tizen.UI
{
    /// <summary>
    /// Runs posted work on the UI thread's native main loop. Post queues the callback and wakes
    /// a native processor of its own, whose callback drains the queue on the loop; Send waits for
    /// that, or runs inline when called on the UI thread.
    /// </summary>
    public class TizenUISynchronizationContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<(SendOrPostCallback callback, object state)> _queue = new();
        private readonly int _uiThreadId;
        private readonly IntPtr _processor;
        /// <summary>
        /// The field keeps the delegate alive for as long as native code may call it.
        /// </summary>
        private readonly Interop.ProcessorController.ProcessorEventHandler _processorEventHandler;

        private TizenUISynchronizationContext()
        {
            _uiThreadId = Environment.CurrentManagedThreadId;
            _processor = Interop.ProcessorController.New();
            _processorEventHandler = ProcessQueue;
            Interop.ProcessorController.SetCallback(_processor, _processorEventHandler);
        }

        /// <summary>
        /// Installs a new context as SynchronizationContext.Current of the calling thread, which
        /// becomes the UI thread.
        /// </summary>
        public static void Initialize()
        {
            SetSynchronizationContext(new TizenUISynchronizationContext());
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            _queue.Enqueue((d, state));
            Interop.ProcessorController.Awake(_processor);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Environment.CurrentManagedThreadId == _uiThreadId)
            {
                d(state);
                return;
            }

            // The caller blocks until the loop has run the callback; its exception is rethrown
            // here.
            ExceptionDispatchInfo error = null;
            using var done = new ManualResetEventSlim();
            Post(_ =>
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
                finally
                {
                    done.Set();
                }
            }, null);
            done.Wait();
            error?.Throw();
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        private void ProcessQueue()
        {
            // Only what was queued before this pass runs now; work posted by these callbacks
            // wakes the loop for another pass instead of keeping this one going.
            int count = _queue.Count;
            while (count-- > 0 && _queue.TryDequeue(out var item))
            {
                item.callback(item.state);
            }
        }
    }
}
