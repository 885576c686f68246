/*
 * Covers rotation gesture detection from start to finish. A detector is created, its detected
 * signal is fetched, and a native callback pointer is connected to that signal. When the callback
 * receives a gesture pointer, the angle and center points are read from it with the getters below.
 * Every object crosses as a raw nint.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class RotationGesture
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_RotationGestureDetectorNew")]
        internal static extern nint RotationGestureDetectorNew();

        /// <summary>
        /// Returns the signal that belongs to this detector, and the connect and disconnect calls
        /// below operate on it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_RotationGestureDetectorDetectedSignal")]
        internal static extern nint RotationGestureDetectorDetectedSignal(nint detector);

        /// <summary>
        /// Connect and disconnect must be given the same callback pointer so that the pair matches
        /// up.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_RotationGestureDetectedSignalConnect")]
        internal static extern void RotationGestureDetectedSignalConnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_RotationGestureDetectedSignalDisconnect")]
        internal static extern void RotationGestureDetectedSignalDisconnect(nint signal, nint callback);

        /// <summary>
        /// Deletes the signal object, not the detector.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_DeleteRotationGestureDetectedSignal")]
        internal static extern void DeleteRotationGestureDetectedSignal(nint signal);

        /// <summary>
        /// Reads the angle directly as a float from the gesture pointer passed to the callback.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_RotationGet")]
        internal static extern float RotationGet(nint gesture);

        /// <summary>
        /// Screen and local center points come back as native pointers, not values, so the caller
        /// reads the coordinates through a further native object.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_ScreenCenterPointGet")]
        internal static extern nint ScreenCenterPointGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RotationGesture_LocalCenterPointGet")]
        internal static extern nint LocalCenterPointGet(nint gesture);
    }
}
