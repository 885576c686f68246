/*
 * Binds connect/disconnect pairs for a view's key events, key input focus gained and lost, and
 * resource ready. Each pair takes the actor pointer directly instead of a separate signal object.
 * To remove a handler, the same callback pointer given to Connect is passed to the matching
 * Disconnect. If that pointer came from a managed delegate, the delegate must stay referenced
 * while it is connected.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class ViewSignal
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_KeyEventConnect")]
        internal static extern void KeyEventConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_KeyEventDisconnect")]
        internal static extern void KeyEventDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_KeyInputFocusGainedConnect")]
        internal static extern void KeyInputFocusGainedConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_KeyInputFocusGainedDisconnect")]
        internal static extern void KeyInputFocusGainedDisconnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_KeyInputFocusLostConnect")]
        internal static extern void KeyInputFocusLostConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_KeyInputFocusLostDisconnect")]
        internal static extern void KeyInputFocusLostDisconnect(nint actor, nint callback);

        /// <summary>
        /// This pair reaches resource-ready through the actor pointer, whereas
        /// ViewResourceReadySignal works on the signal pointer returned by
        /// View.ResourceReadySignal.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_ResourceReadyConnect")]
        internal static extern void ResourceReadyConnect(nint actor, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ViewSignal_ResourceReadyDisconnect")]
        internal static extern void ResourceReadyDisconnect(nint actor, nint callback);
    }
}
