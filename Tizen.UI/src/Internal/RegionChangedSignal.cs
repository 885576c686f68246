/*
 * Application region-changed signal, fetched from the app handle and not owned, so it is never
 * deleted here.
 */
using System;

namespace Tizen.UI.Internal
{
    internal class RegionChangedSignal : SingleIntPtrApplicationSignal
    {
        public RegionChangedSignal(IntPtr daliAppHandle) : base(NDalicPINVOKE.ApplicationRegionChangedSignal(daliAppHandle), false)
        {
        }
    }
}
