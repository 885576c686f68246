/*
 * Reads a native long-press gesture through its raw pointer. The touch count comes back as a uint,
 * and the screen and local points come back as raw pointers that the caller still has to read.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class LongPressGesture
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGesture_NumberOfTouchesGet")]
        internal static extern uint NumberOfTouchesGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGesture_ScreenPointGet")]
        internal static extern nint ScreenPointGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGesture_LocalPointGet")]
        internal static extern nint LocalPointGet(nint gesture);
    }
}
