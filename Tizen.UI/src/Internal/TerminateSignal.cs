/*
 * Wraps the native application terminate signal for the given app handle, passing false for
 * ownership.
 */
namespace Tizen.UI.Internal
{
    internal class TerminateSignal : SingleIntPtrApplicationSignal
    {
        public TerminateSignal(System.IntPtr daliAppHandle) : base(NDalicPINVOKE.ApplicationTerminateSignal(daliAppHandle), false)
        {
        }
    }
}
