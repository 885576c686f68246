/*
 * Drives a native capture object whose pointer comes from New and is taken by every later call.
 * Start4 begins a capture of a source into a file path with a clear color. The signal pointer from
 * SignalGet is hooked through SignalConnect and SignalDisconnect.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Capture
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Capture_New")]
        internal static extern nint New();

        /// <summary>
        /// Position and size cross as typed Vector2Handle objects and the clear color as a
        /// Vector4Handle. The path is marshaled to a native string for the duration of the call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Capture_Start4")]
        internal static extern void Start4(nint capture, nint source, Vector2Handle position, Vector2Handle size, string path, Vector4Handle clearColor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Capture_SignalGet")]
        internal static extern nint SignalGet(nint capture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Capture_SignalConnect")]
        internal static extern void SignalConnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Capture_SignalDisconnect")]
        internal static extern void SignalDisconnect(nint signal, nint callback);

        /// <summary>
        /// Returns a raw pointer rather than a string, so the caller has to convert the native text
        /// itself.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Capture_GetImageUrl")]
        internal static extern nint GetImageUrl(nint capture);
    }
}
