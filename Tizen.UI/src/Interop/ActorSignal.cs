/*
 * Declares connect and disconnect calls for per-actor native signals: scene entry and exit,
 * relayout, touch and its interception, hit-test results, hover, wheel and its interception,
 * visibility, aggregated visibility and layout direction. Each signal has its own pair, and every
 * call takes the actor pointer and a callback function pointer as nint, so the managed delegate
 * behind that pointer has to stay referenced, as Signal<T> keeps it in a field, for as long as
 * native code may call it.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class ActorSignal
    {
        /// <summary>
        /// A Disconnect call names the same actor and the same function pointer used to connect,
        /// through the pair's own entry point: a pointer connected with OnSceneConnect is not
        /// passed to OffSceneDisconnect.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_OnSceneConnect")]
        internal static extern void OnSceneConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_OnSceneDisconnect")]
        internal static extern void OnSceneDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_OffSceneConnect")]
        internal static extern void OffSceneConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_OffSceneDisconnect")]
        internal static extern void OffSceneDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_OnRelayoutConnect")]
        internal static extern void OnRelayoutConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_OnRelayoutDisconnect")]
        internal static extern void OnRelayoutDisconnect(nint actor, nint callback);

        /// <summary>
        /// Touch and InterceptTouch are separate entry points, as are WheelEvent and
        /// InterceptWheel, so each handler is removed through the Disconnect of the family it was
        /// connected through.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_TouchConnect")]
        internal static extern void TouchConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_TouchDisconnect")]
        internal static extern void TouchDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_InterceptTouchConnect")]
        internal static extern void InterceptTouchConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_InterceptTouchDisconnect")]
        internal static extern void InterceptTouchDisconnect(nint actor, nint callback);

        /// <summary>
        /// The callback's signature is fixed only by the native side; an nint carries no signature,
        /// so the delegate that produced the pointer has to match it or the call goes wrong at run
        /// time.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_HitTestResultConnect")]
        internal static extern void HitTestResultConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_HitTestResultDisconnect")]
        internal static extern void HitTestResultDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_HoveredConnect")]
        internal static extern void HoveredConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_HoveredDisconnect")]
        internal static extern void HoveredDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_WheelEventConnect")]
        internal static extern void WheelEventConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_WheelEventDisconnect")]
        internal static extern void WheelEventDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_InterceptWheelConnect")]
        internal static extern void InterceptWheelConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_InterceptWheelDisconnect")]
        internal static extern void InterceptWheelDisconnect(nint actor, nint callback);

        /// <summary>
        /// VisibilityChanged and AggregatedVisibilityChanged are separate pairs; a handler wanted
        /// on both is connected twice and disconnected twice.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_VisibilityChangedConnect")]
        internal static extern void VisibilityChangedConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_VisibilityChangedDisconnect")]
        internal static extern void VisibilityChangedDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_AggregatedVisibilityChangedConnect")]
        internal static extern void AggregatedVisibilityChangedConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_AggregatedVisibilityChangedDisconnect")]
        internal static extern void AggregatedVisibilityChangedDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_LayoutDirectionChangedConnect")]
        internal static extern void LayoutDirectionChangedConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorSignal_LayoutDirectionChangedDisconnect")]
        internal static extern void LayoutDirectionChangedDisconnect(nint actor, nint callback);
    }
}
