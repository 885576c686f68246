/*
 * Base for application signals whose native callback carries only the application pointer. The
 * wrapper forwards that pointer to the user callback, so subclasses such as CreateSignal only
 * choose which native signal to wrap.
 */
using System;

namespace Tizen.UI.Internal
{
    internal abstract class SingleIntPtrApplicationSignal : ApplicationSignal<SingleIntPtrApplicationSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(IntPtr application);

        protected SingleIntPtrApplicationSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        private void WrapperCallback(IntPtr app)
        {
            UserCallback?.Invoke(app);
        }
    }
}
