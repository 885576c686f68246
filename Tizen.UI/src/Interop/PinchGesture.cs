/*
 * Binds a native pinch gesture detector and the values of a detected pinch. The detector pointer
 * from PinchGestureDetectorNew yields a detected signal, on which callers connect and disconnect a
 * raw callback pointer. Scale and speed are read as floats, and the screen and local center points
 * as raw pointers.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class PinchGesture
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_PinchGestureDetectorNew")]
        internal static extern nint PinchGestureDetectorNew();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_PinchGestureDetectorDetectedSignal")]
        internal static extern nint PinchGestureDetectorDetectedSignal(nint detector);

        /// <summary>
        /// The callback is a bare nint, so the caller must keep the delegate behind it reachable
        /// for as long as it stays connected.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_PinchGestureDetectedSignalConnect")]
        internal static extern void PinchGestureDetectedSignalConnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_PinchGestureDetectedSignalDisconnect")]
        internal static extern void PinchGestureDetectedSignalDisconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_DeletePinchGestureDetectedSignal")]
        internal static extern void DeletePinchGestureDetectedSignal(nint signal);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_ScaleGet")]
        internal static extern float ScaleGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_SpeedGet")]
        internal static extern float SpeedGet(nint gesture);

        /// <summary>
        /// Returns a pointer, not a value; the float getters above return copies, these two do not.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_ScreenCenterPointGet")]
        internal static extern nint ScreenCenterPointGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PinchGesture_LocalCenterPointGet")]
        internal static extern nint LocalCenterPointGet(nint gesture);
    }
}
