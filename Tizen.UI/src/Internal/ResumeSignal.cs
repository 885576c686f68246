/*
 * Application resume signal, fetched from the app handle and not owned, so it is never deleted
 * here.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class ResumeSignal : SingleIntPtrApplicationSignal
    {
        public ResumeSignal(IntPtr daliAppHandle) : base(NDalicPINVOKE.ApplicationResumeSignal(daliAppHandle), false)
        {
        }
    }
}
