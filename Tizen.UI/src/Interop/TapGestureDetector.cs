/*
 * Creates native tap gesture detectors and exposes their detected signal and their minimum and
 * maximum required tap counts. The signal pointer from DetectedSignal is meant for the calls in
 * TapGestureDetectedSignal. Tap counts are unsigned ints.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class TapGestureDetector
    {
        /// <summary>
        /// Parameterless constructor bound to its own entry point, separate from the tap-count
        /// overload below.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetector_New")]
        internal static extern nint New();

        /// <summary>
        /// Same C# name as the parameterless version, but a separate native entry point that takes
        /// the tap count at creation.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetector_New_Taps")]
        internal static extern nint New(uint tapsRequired);

        /// <summary>
        /// Returns the detector's signal as a raw pointer, which is then used to connect callbacks.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetector_DetectedSignal")]
        internal static extern nint DetectedSignal(nint detector);

        /// <summary>
        /// The minimum and maximum are read through two separate calls.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetector_GetMinimumTapsRequired")]
        internal static extern uint GetMinimumTapsRequired(nint detector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetector_GetMaximumTapsRequired")]
        internal static extern uint GetMaximumTapsRequired(nint detector);

        /// <summary>
        /// Minimum and maximum are also set separately. Nothing here checks that the minimum stays
        /// at or below the maximum.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetector_SetMinimumTapsRequired")]
        internal static extern void SetMinimumTapsRequired(nint detector, uint taps);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TapGestureDetector_SetMaximumTapsRequired")]
        internal static extern void SetMaximumTapsRequired(nint detector, uint taps);
    }
}
