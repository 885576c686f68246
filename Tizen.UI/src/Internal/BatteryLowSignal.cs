/*
 * Delivers the application's low-battery signal, taken from the native application handle, to a
 * managed callback along with the integer battery status.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class BatteryLowSignal : ApplicationSignal<BatteryLowSignal.SignalDelegate>
    {
        public delegate void SignalDelegate(int batteryStatus);

        public BatteryLowSignal(IntPtr daliAppHandle) : base(
            NDalicPINVOKE.ApplicationLowBatterySignal(daliAppHandle), false)
        {
        }

        protected override SignalDelegate GetWrapperCallback()
        {
            return new SignalDelegate(WrapperCallback);
        }

        private void WrapperCallback(int batteryStatus)
        {
            // The status is passed on exactly as received. With no callback set, nothing happens.
            UserCallback?.Invoke(batteryStatus);
        }
    }
}
