/*
 * Application language-changed signal, fetched from the app handle and not owned, so it is never
 * deleted here.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class LanguageChangedSignal : SingleIntPtrApplicationSignal
    {
        public LanguageChangedSignal(IntPtr daliAppHandle) : base(NDalicPINVOKE.ApplicationLanguageChangedSignal(daliAppHandle), false)
        {
        }
    }
}
