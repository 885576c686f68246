/*
 * Abstract base for key input focus signals whose ReleaseHandle does nothing, so no native signal
 * is deleted even when ownsHandle is true.
 */
using System;

namespace Tizen.UI.Internal
{
    internal abstract class KeyInputFocusSignal : SingleIntPtrSignal
    {
        public KeyInputFocusSignal(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            // no need to release
        }
    }
}
