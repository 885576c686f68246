/*
 * Binds a native processor controller that is created with New, given a ProcessorEventHandler
 * callback, woken with Awake and freed by raw pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class ProcessorController
    {
        internal delegate void ProcessorEventHandler();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ProcessorController_New")]
        internal static extern nint New();

        /// <summary>
        /// The runtime turns the delegate into a function pointer that is valid only while the
        /// delegate is reachable, so the caller must keep its own reference to it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ProcessorController_SetCallback")]
        internal static extern void SetCallback(nint processorController, ProcessorEventHandler callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ProcessorController_Awake")]
        internal static extern void Awake(nint processorController);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ProcessorController_DeleteProcessorController")]
        internal static extern void DeleteProcessorController(nint processorController);
    }
}
