/*
 * Singleton bridge to a native processor controller. Native code calls Process, which raises
 * LayoutIteration on every pass and runs LayoutIterationOnce handlers only once. Awake asks native
 * code for another pass, and while IsOnRelayout is set it defers that request to a UI-thread post.
 */
using System;

namespace Tizen.UI.Internal
{
    public class ProcessorController : NObject
    {
        public static ProcessorController Instance { get; } = new ProcessorController();

        private Interop.ProcessorController.ProcessorEventHandler _processorEventHandler;
        private ProcessorController() : base(Interop.ProcessorController.New())
        {
            // The delegate is kept in a field so it stays alive for as long as native code holds
            // the callback.
            _processorEventHandler = new Interop.ProcessorController.ProcessorEventHandler(Process);
            Interop.ProcessorController.SetCallback(Handle, _processorEventHandler);
        }

        public bool IsOnProcess { get; private set; } = false;
        public bool IsOnRelayout { get; internal set; } = false;

        public event EventHandler? LayoutIteration;
        public event EventHandler? LayoutIterationOnce;

        public void Awake()
        {
            if (IsOnRelayout)
            {
                UIApplication.Current.PostToUI(() =>
                {
                    Interop.ProcessorController.Awake(Handle);
                });
            } 
            else
            {
                Interop.ProcessorController.Awake(Handle);
            }
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.ProcessorController.DeleteProcessorController(handle);
        }

        private void Process()
        {
            IsOnProcess = true;
            LayoutIteration?.Invoke(this, EventArgs.Empty);
            // The handlers are snapshotted and the event is cleared before they run, so a handler
            // added during this pass waits for the next pass instead of running now.
            EventHandler? layoutIterationOnce = LayoutIterationOnce;
            LayoutIterationOnce = null;
            layoutIterationOnce?.Invoke(this, EventArgs.Empty);
            IsOnProcess = false;

            // If a one-shot handler was registered during this pass, a posted Awake makes sure
            // another pass runs to deliver it.
            if (LayoutIterationOnce != null)
            {
                UIApplication.Current.PostToUI(() =>
                {
                    Awake();
                });
            }
        }
    }
}
