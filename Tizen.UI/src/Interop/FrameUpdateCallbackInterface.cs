/*
 * P/Invoke bindings into libdali2-csharp-binder.so for per-frame update callbacks. A native
 * callback object is created, linked to a managed delegate, and then added to a stage under a root
 * actor. While the callback is added, the native side calls the delegate with a proxy handle and
 * the elapsed seconds. The Get and Bake calls take that same proxy and an actor id, so they are
 * meant to be used from inside the delegate. Removing the callback from the stage comes before
 * deleting it.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class FrameUpdateCallbackInterface
    {
        /// <summary>
        /// Signature the native side uses to call back into managed code; the proxy is the handle
        /// that the per-actor accessors below expect.
        /// </summary>
        internal delegate void DelegateFrameUpdateCallbackInterface(nint proxy, float elapsedSeconds);

        /// <summary>
        /// Returns a native handle that is later passed to the connect, add, remove and delete
        /// calls.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_newFrameUpdateCallbackInterface")]
        internal static extern nint newFrameUpdateCallbackInterface();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_DeleteFrameUpdateCallbackInterface")]
        internal static extern void DeleteFrameUpdateCallbackInterface(nint callback);

        /// <summary>
        /// The native side keeps this delegate to call later, so the caller must keep it referenced
        /// for as long as the callback can fire; otherwise the garbage collector may free it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameUpdateCallbackInterfaceDirectorConnect")]
        internal static extern void FrameUpdateCallbackInterfaceDirectorConnect(nint callback, DelegateFrameUpdateCallbackInterface update);

        /// <summary>
        /// The root actor handle limits which part of the scene the callback is attached to on the
        /// given stage.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceAddFrameUpdateCallback")]
        internal static extern void FrameCallbackInterfaceAddFrameUpdateCallback(nint stage, nint callback, nint rootActor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceRemoveFrameUpdateCallback")]
        internal static extern void FrameCallbackInterfaceRemoveFrameUpdateCallback(nint stage, nint callback);

        /// <summary>
        /// Vector3Handle carries three components. Position, size and scale share this shape, so
        /// the six Get/Bake calls differ only in the property they touch.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceGetPosition")]
        internal static extern bool FrameCallbackInterfaceGetPosition(nint proxy, uint actorId, Vector3Handle position);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceGetSize")]
        internal static extern bool FrameCallbackInterfaceGetSize(nint proxy, uint actorId, Vector3Handle size);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceGetScale")]
        internal static extern bool FrameCallbackInterfaceGetScale(nint proxy, uint actorId, Vector3Handle scale);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceBakePosition")]
        internal static extern bool FrameCallbackInterfaceBakePosition(nint proxy, uint actorId, Vector3Handle position);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceBakeSize")]
        internal static extern bool FrameCallbackInterfaceBakeSize(nint proxy, uint actorId, Vector3Handle size);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceBakeScale")]
        internal static extern bool FrameCallbackInterfaceBakeScale(nint proxy, uint actorId, Vector3Handle scale);

        /// <summary>
        /// Colour needs four components, so this pair takes a Vector4Handle instead.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceGetColor")]
        internal static extern bool FrameCallbackInterfaceGetColor(nint proxy, uint actorId, Vector4Handle color);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FrameUpdateCallbackInterface_FrameCallbackInterfaceBakeColor")]
        internal static extern bool FrameCallbackInterfaceBakeColor(nint proxy, uint actorId, Vector4Handle color);
    }
}
