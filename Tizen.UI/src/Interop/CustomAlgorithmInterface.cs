/*
 * Creates a native custom focus algorithm object and hooks a managed callback into it. Through
 * that delegate the native side hands over the current and proposed actor pointers, a direction
 * and a device name, and it receives the nint the delegate returns.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class CustomAlgorithmInterface
    {
        internal delegate nint SwigDelegateCustomAlgorithmInterface(nint current, nint proposed, int direction, string deviceName);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CustomAlgorithmInterface_NewCustomAlgorithmInterface")]
        internal static extern Tizen.UI.Internal.CustomFocusWrapperHandle NewCustomAlgorithmInterface();

        /// <summary>
        /// Keep the delegate instance referenced for as long as the algorithm object exists,
        /// because the native side holds only a function pointer to it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CustomAlgorithmInterface_DirectorConnect")]
        internal static extern void DirectorConnect(Tizen.UI.Internal.CustomFocusWrapperHandle algorithm, SwigDelegateCustomAlgorithmInterface callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CustomAlgorithmInterface_DeleteCustomAlgorithmInterface")]
        internal static extern void DeleteCustomAlgorithmInterface(nint algorithm);
    }
}
