/*
 * Sets gesture timing and distance options. No call takes a handle or object pointer, so each
 * value goes straight to the native library.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class GestureOptions
    {
        /// <summary>
        /// Times are unsigned milliseconds, so negative values cannot be passed. The pinch distance
        /// is a float instead.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureOptions_SetDoubleTapTimeout")]
        internal static extern void SetDoubleTapTimeout(uint milliseconds);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureOptions_SetLongPressMinimumHoldingTime")]
        internal static extern void SetLongPressMinimumHoldingTime(uint milliseconds);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureOptions_SetTapRecognizerTime")]
        internal static extern void SetTapRecognizerTime(uint milliseconds);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureOptions_SetPinchGestureMinimumDistance")]
        internal static extern void SetPinchGestureMinimumDistance(float distance);
    }
}
