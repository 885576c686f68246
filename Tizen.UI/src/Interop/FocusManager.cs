/*
 * Works on the native focus manager. Get returns its pointer, which the focus setter and getter,
 * ClearFocus, the indicator and algorithm switches and FocusChangedSignal all take first.
 * GetNearestFocusableActor is the exception: it searches from a root actor and the focused actor
 * without a manager.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class FocusManager
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_Get")]
        internal static extern nint Get();

        /// <summary>
        /// The bool result is read as a four-byte native BOOL by default.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_SetCurrentFocusActor")]
        internal static extern bool SetCurrentFocusActor(nint manager, nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_GetCurrentFocusActor")]
        internal static extern ActorHandle GetCurrentFocusActor(nint manager);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_ClearFocus")]
        internal static extern void ClearFocus(nint manager);

        /// <summary>
        /// The direction crosses as a plain int, and the found actor comes back in a typed
        /// ActorHandle.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_GetNearestFocusableActor")]
        internal static extern ActorHandle GetNearestFocusableActor(nint rootActor, nint focusedActor, int direction);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_SetFocusIndicatorActor")]
        internal static extern void SetFocusIndicatorActor(nint manager, nint indicator);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_EnableDefaultAlgorithm")]
        internal static extern void EnableDefaultAlgorithm(nint manager, bool enable);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_EnableFocusIndicator")]
        internal static extern void EnableFocusIndicator(nint manager, bool enable);

        /// <summary>
        /// The returned signal pointer is the kind that FocusChangedSignal.Connect and Disconnect
        /// take.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_FocusManager_FocusChangedSignal")]
        internal static extern nint FocusChangedSignal(nint manager);
    }
}
