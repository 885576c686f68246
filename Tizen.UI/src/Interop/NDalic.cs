/*
 * Binds native calls that reorder an actor, either on its own or relative to one target actor,
 * plus one call that installs a custom focus algorithm on a focus manager. Actors and the focus
 * manager are passed as raw nint pointers, which carry no lifetime of their own. The caller must
 * therefore keep those native objects alive until each call returns.
 */
using System.Runtime.InteropServices;
using Tizen.UI.Internal;

namespace Tizen.UI.Interop
{
    internal static partial class NDalic
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NDalic_Raise")]
        internal static extern void Raise(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NDalic_Lower")]
        internal static extern void Lower(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NDalic_RaiseToTop")]
        internal static extern void RaiseToTop(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NDalic_LowerToBottom")]
        internal static extern void LowerToBottom(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NDalic_RaiseAbove")]
        internal static extern void RaiseAbove(nint actor, nint target);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NDalic_LowerBelow")]
        internal static extern void LowerBelow(nint actor, nint target);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NDalic_SetCustomAlgorithm")]
        internal static extern void SetCustomAlgorithm(nint focusManager, CustomFocusWrapperHandle algorithm);
    }
}
