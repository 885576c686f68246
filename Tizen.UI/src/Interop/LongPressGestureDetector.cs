/*
 * Creates a native long-press detector, returns its detected signal pointer and sets how many
 * touches it needs, either as one count or as a range.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class LongPressGestureDetector
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGestureDetector_New")]
        internal static extern nint New();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGestureDetector_DetectedSignal")]
        internal static extern nint DetectedSignal(nint detector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGestureDetector_SetTouchesRequired")]
        internal static extern void SetTouchesRequired(nint detector, uint touches);

        /// <summary>
        /// Shares its managed name with the single-count overload but binds a separate entry point
        /// that takes a minimum and a maximum.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LongPressGestureDetector_SetTouchesRequired_Range")]
        internal static extern void SetTouchesRequired(nint detector, uint minTouches, uint maxTouches);
    }
}
