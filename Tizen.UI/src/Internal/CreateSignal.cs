/*
 * Binds the native application init signal to a callback that receives the application pointer.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class CreateSignal : SingleIntPtrApplicationSignal
    {
        public CreateSignal(IntPtr daliAppHandle) : base(
           NDalicPINVOKE.ApplicationInitSignal(daliAppHandle), false)
        {
        }
    }
}
