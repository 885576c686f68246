/*
 * Declares P/Invoke entry points into libdali2-csharp-binder.so for a native multi-point touch
 * event, which is addressed through a raw nint pointer. A caller either gets that pointer from
 * elsewhere or creates one with NewTouch. GetPointCount reports how many points the event holds.
 * The per-point getters then read each point's device, state, button, position, radius, pressure
 * and hit actor by a point index. DeleteTouch is the release entry point that pairs with NewTouch.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Touch
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_NewTouch")]
        internal static extern nint NewTouch();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_DeleteTouch")]
        internal static extern void DeleteTouch(nint touch);

        /// <summary>
        /// This count bounds the point argument of every per-point getter below, and the shown code
        /// does no range check on that index.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetPointCount")]
        internal static extern uint GetPointCount(nint touch);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetTime")]
        internal static extern uint GetTime(nint touch);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetDeviceId")]
        internal static extern int GetDeviceId(nint touch, uint point);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetState")]
        internal static extern int GetState(nint touch, uint point);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetMouseButton")]
        internal static extern int GetMouseButton(nint touch, uint point);

        /// <summary>
        /// The position getters return a raw pointer to a native vector rather than a
        /// Vector2Handle, so the caller decides how to wrap it and read it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetLocalPosition")]
        internal static extern nint GetLocalPosition(nint touch, uint point);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetScreenPosition")]
        internal static extern nint GetScreenPosition(nint touch, uint point);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetEllipseRadius")]
        internal static extern nint GetEllipseRadius(nint touch, uint point);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetRadius")]
        internal static extern float GetRadius(nint touch, uint point);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetPressure")]
        internal static extern float GetPressure(nint touch, uint point);

        /// <summary>
        /// Unlike the other getters, the hit actor comes back already wrapped in ActorHandle by the
        /// marshaller.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Touch_GetHitActor")]
        internal static extern ActorHandle GetHitActor(nint touch, uint point);
    }
}
