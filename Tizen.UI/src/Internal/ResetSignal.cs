/*
 * Application reset signal, fetched from the app handle and not owned, so it is never deleted
 * here.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class ResetSignal : SingleIntPtrApplicationSignal
    {
        public ResetSignal(IntPtr daliAppHandle) : base(NDalicPINVOKE.ApplicationResetSignal(daliAppHandle), false)
        {
        }
    }
}
