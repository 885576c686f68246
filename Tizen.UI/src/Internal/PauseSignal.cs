/*
 * Application pause signal, fetched from the app handle and not owned, so it is never deleted
 * here.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class PauseSignal : SingleIntPtrApplicationSignal
    {
        public PauseSignal(IntPtr daliAppHandle) : base(NDalicPINVOKE.ApplicationPauseSignal(daliAppHandle), false)
        {
        }
    }
}
