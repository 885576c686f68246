using System;
using System.Runtime.InteropServices;

namespace Tizen.UI.Internal
{
    /// <summary>
    /// Mirrors the native accessibility action record: an int action type, then the target actor.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AccessibilityActionInfo
    {
        public AccessibilityAction ActionType;
        public IntPtr target;
    }
}
