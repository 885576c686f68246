/*
 * Application low-memory signal, fetched from the app handle and not owned. WrapperCallback passes
 * the integer memory status straight to the user callback if it is still alive.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class MemoryLowSignal : ApplicationSignal<MemoryLowSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(int memoryStatus);

        public MemoryLowSignal(IntPtr daliAppHandle) : base(NDalicPINVOKE.ApplicationLowMemorySignal(daliAppHandle), false)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        private void WrapperCallback(int memoryStatus)
        {
            UserCallback?.Invoke(memoryStatus);
        }
    }
}
