/*
 * Binds getters and setters for the fields of a single native touch point: device id, state, local
 * and screen positions, and hit actor. NewTouchPoint builds one from a device id, an integer state
 * and screen coordinates. The nint it returns is the pointer that every other call in this class
 * takes.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class TouchPoint
    {
        /// <summary>
        /// The state is passed as a plain int, so the caller must map any managed enum onto the
        /// native values itself.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_NewTouchPoint")]
        internal static extern nint NewTouchPoint(int deviceId, int state, float screenX, float screenY);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_DeviceIdGet")]
        internal static extern int DeviceIdGet(nint touchPoint);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_DeviceIdSet")]
        internal static extern void DeviceIdSet(nint touchPoint, int deviceId);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_StateGet")]
        internal static extern int StateGet(nint touchPoint);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_StateSet")]
        internal static extern void StateSet(nint touchPoint, int state);

        /// <summary>
        /// The position getters return raw nint vectors while the setters take a Vector2Handle, so
        /// reading and writing a position use different wrapper forms.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_LocalGet")]
        internal static extern nint LocalGet(nint touchPoint);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_LocalSet")]
        internal static extern void LocalSet(nint touchPoint, Vector2Handle position);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_ScreenGet")]
        internal static extern nint ScreenGet(nint touchPoint);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_ScreenSet")]
        internal static extern void ScreenSet(nint touchPoint, Vector2Handle position);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_HitActorGet")]
        internal static extern ActorHandle HitActorGet(nint touchPoint);

        /// <summary>
        /// The actor is set from a raw nint but read back as an ActorHandle.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TouchPoint_HitActorSet")]
        internal static extern void HitActorSet(nint touchPoint, nint actor);
    }
}
