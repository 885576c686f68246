/*
 * Binds native calls that attach a callback pointer to a window focus signal, detach it, and
 * delete the signal. None of these calls obtains the signal pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class WindowFocusSignalType
    {
        /// <summary>
        /// If the callback pointer comes from a managed delegate, that delegate must stay
        /// referenced while connected, because the native side keeps only the pointer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowFocusSignalType_Connect")]
        internal static extern void Connect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowFocusSignalType_Disconnect")]
        internal static extern void Disconnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_WindowFocusSignalType_DeleteWindowFocusSignalType")]
        internal static extern void DeleteWindowFocusSignalType(nint signal);
    }
}
