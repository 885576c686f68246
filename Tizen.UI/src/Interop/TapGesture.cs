/*
 * Reads the tap count and the screen and local points from a native tap gesture pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class TapGesture
    {
        /// <summary>
        /// The count comes back as an unsigned int.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGesture_NumberOfTapsGet")]
        internal static extern uint NumberOfTapsGet(nint gesture);

        /// <summary>
        /// Both points come back as native pointers, not coordinate values.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGesture_ScreenPointGet")]
        internal static extern nint ScreenPointGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGesture_LocalPointGet")]
        internal static extern nint LocalPointGet(nint gesture);
    }
}
