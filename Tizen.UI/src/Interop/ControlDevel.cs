/*
 * Binds accessibility entry points of native controls: attaching and detaching managed callbacks
 * for actions, highlight changes and name or description requests, querying and setting the
 * highlighted actor, emitting events, and managing relations and reading-info types. Views cross
 * as raw pointers, and event types, states, relations and reading-info types cross as plain ints.
 * The marshaler turns each callback delegate into a native function pointer, so every delegate
 * instance must stay referenced for as long as it is connected.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class ControlDevel
    {
        /// <summary>
        /// The runtime keeps the delegate reachable only during this call; if it were collected
        /// while still connected, the native side would call into a released thunk.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityActionConnect")]
        internal static extern void AccessibilityActionConnect(nint view, Tizen.UI.AccessibilityData.AccessibilityActionReceivedHandlerType callback);

        /// <summary>
        /// Pass the same delegate instance that was connected, so the native side receives the same
        /// function pointer to remove.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityActionDisconnect")]
        internal static extern void AccessibilityActionDisconnect(nint view, Tizen.UI.AccessibilityData.AccessibilityActionReceivedHandlerType callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityHighlightedConnect")]
        internal static extern void AccessibilityHighlightedConnect(nint view, Tizen.UI.AccessibilityData.BooleanDataType callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityHighlightedDisconnect")]
        internal static extern void AccessibilityHighlightedDisconnect(nint view, Tizen.UI.AccessibilityData.BooleanDataType callback);

        /// <summary>
        /// Name and description requests share the SingleDataType callback shape, so one delegate
        /// type serves both the connect and disconnect pairs.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityGetNameConnect")]
        internal static extern void AccessibilityGetNameConnect(nint view, Tizen.UI.AccessibilityData.SingleDataType callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityGetNameDisconnect")]
        internal static extern void AccessibilityGetNameDisconnect(nint view, Tizen.UI.AccessibilityData.SingleDataType callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityGetDescriptionConnect")]
        internal static extern void AccessibilityGetDescriptionConnect(nint view, Tizen.UI.AccessibilityData.SingleDataType callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_AccessibilityGetDescriptionDisconnect")]
        internal static extern void AccessibilityGetDescriptionDisconnect(nint view, Tizen.UI.AccessibilityData.SingleDataType callback);

        /// <summary>
        /// Takes no view: the currently highlighted actor is queried without a target and returned
        /// in a typed ActorHandle.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliAccessibilityAccessibleGetCurrentlyHighlightedActor")]
        internal static extern ActorHandle DaliAccessibilityAccessibleGetCurrentlyHighlightedActor();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliAccessibilityAccessibleSetHighlightActor")]
        internal static extern void DaliAccessibilityAccessibleSetHighlightActor(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliAccessibilityEmitAccessibilityEvent")]
        internal static extern void DaliAccessibilityEmitAccessibilityEvent(nint view, int eventType);

        /// <summary>
        /// State and value are both plain ints, so the caller converts any enum values before the
        /// call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliAccessibilityEmitAccessibilityStateChangedEvent")]
        internal static extern void DaliAccessibilityEmitAccessibilityStateChangedEvent(nint view, int state, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliToolkitDevelControlAccessibilityActionSignal")]
        internal static extern nint DaliToolkitDevelControlAccessibilityActionSignal(nint view);

        /// <summary>
        /// Append and Remove take the same view, target and relation argument shape, with the
        /// target as a raw pointer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliToolkitDevelControlAppendAccessibilityRelation")]
        internal static extern void DaliToolkitDevelControlAppendAccessibilityRelation(nint view, nint target, int relation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliToolkitDevelControlRemoveAccessibilityRelation")]
        internal static extern void DaliToolkitDevelControlRemoveAccessibilityRelation(nint view, nint target, int relation);

        /// <summary>
        /// The bool result is read as a four-byte native BOOL by default, and
        /// ClearAccessibilityHighlight below follows the same rule.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliToolkitDevelControlGrabAccessibilityHighlight")]
        internal static extern bool DaliToolkitDevelControlGrabAccessibilityHighlight(nint view);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliToolkitDevelControlClearAccessibilityHighlight")]
        internal static extern bool DaliToolkitDevelControlClearAccessibilityHighlight(nint view);

        /// <summary>
        /// All reading-info types for the view cross as a single int.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ControlDevel_DaliToolkitDevelControlSetAccessibilityReadingInfoTypes")]
        internal static extern void DaliToolkitDevelControlSetAccessibilityReadingInfoTypes(nint view, int readingInfoTypes);
    }
}
