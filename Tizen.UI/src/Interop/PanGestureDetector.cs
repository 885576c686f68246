/*
 * Binds a native pan gesture detector and the gesture it reports. A detector pointer from New
 * yields a detected signal, to which a callback function pointer is connected or disconnected. The
 * detector also takes allowed directions as RadianHandle angles and a minimum and maximum touch
 * count. A gesture pointer is read through getters for velocity, displacement and position, in
 * local and screen form, and for its touch count.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class PanGestureDetector
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_New")]
        internal static extern nint New();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_DetectedSignal")]
        internal static extern nint DetectedSignal(nint detector);

        /// <summary>
        /// callback is a bare function pointer rather than a delegate, so the marshaller keeps
        /// nothing alive. Whoever built it, for example with Marshal.GetFunctionPointerForDelegate,
        /// must hold the delegate until after it is disconnected.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureDetectedSignalConnect")]
        internal static extern void PanGestureDetectedSignalConnect(nint signal, nint callback);

        /// <summary>
        /// Disconnecting passes the signal and callback pointer again; nothing in this class
        /// records which callbacks are connected.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureDetectedSignalDisconnect")]
        internal static extern void PanGestureDetectedSignalDisconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_DeletePanGestureDetectedSignal")]
        internal static extern void DeletePanGestureDetectedSignal(nint signal);

        /// <summary>
        /// The angle arrives as a RadianHandle, such as one returned by Radian.NewRadian in this
        /// namespace.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_AddDirection")]
        internal static extern void AddDirection(nint detector, RadianHandle angle);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_ClearAngles")]
        internal static extern void ClearAngles(nint detector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_GetMinimumTouchesRequired")]
        internal static extern uint GetMinimumTouchesRequired(nint detector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_GetMaximumTouchesRequired")]
        internal static extern uint GetMaximumTouchesRequired(nint detector);

        /// <summary>
        /// Touch counts are uint, so a negative int needs an explicit cast and wraps: -1 becomes
        /// 4294967295.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_SetMinimumTouchesRequired")]
        internal static extern void SetMinimumTouchesRequired(nint detector, uint touches);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_SetMaximumTouchesRequired")]
        internal static extern void SetMaximumTouchesRequired(nint detector, uint touches);

        /// <summary>
        /// The vector getters return raw nint pointers rather than managed vectors, so the caller
        /// decodes the components itself.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureVelocityGet")]
        internal static extern nint PanGestureVelocityGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureDisplacementGet")]
        internal static extern nint PanGestureDisplacementGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGesturePositionGet")]
        internal static extern nint PanGesturePositionGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureScreenVelocityGet")]
        internal static extern nint PanGestureScreenVelocityGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureScreenDisplacementGet")]
        internal static extern nint PanGestureScreenDisplacementGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureScreenPositionGet")]
        internal static extern nint PanGestureScreenPositionGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PanGestureDetector_PanGestureNumberOfTouchesGet")]
        internal static extern uint PanGestureNumberOfTouchesGet(nint gesture);
    }
}
