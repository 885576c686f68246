/*
 * Declares the native accessibility calls: two status queries, registration of handlers for
 * enabled and disabled changes, and speech through Say and StopReading. Handlers here are passed
 * as delegates, which the runtime turns into function pointers for the call.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Accessibility
    {
        /// <summary>
        /// One delegate type serves both the enabled and the disabled handler, and it takes no
        /// arguments, so a handler learns the new state only from which slot it was passed in.
        /// </summary>
        internal delegate void EnabledDisabledSignalHandler();

        internal delegate void SayFinishedEventHandler(string state);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Accessibility_IsEnabled")]
        internal static extern bool IsEnabled();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Accessibility_IsScreenReaderEnabled")]
        internal static extern bool IsScreenReaderEnabled();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Accessibility_RegisterEnabledDisabledSignalHandler")]
        internal static extern void RegisterEnabledDisabledSignalHandler(EnabledDisabledSignalHandler enabledHandler, EnabledDisabledSignalHandler disabledHandler);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Accessibility_RegisterScreenReaderEnabledDisabledSignalHandler")]
        internal static extern void RegisterScreenReaderEnabledDisabledSignalHandler(EnabledDisabledSignalHandler enabledHandler, EnabledDisabledSignalHandler disabledHandler);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Accessibility_Say")]
        internal static extern void Say(string text, bool discardable, SayFinishedEventHandler callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Accessibility_StopReading")]
        internal static extern void StopReading(bool alsoNonDiscardable);
    }
}
