/*
 * Queries and controls a native input method context through its raw pointer. It hides the input
 * panel, reads the panel state as an int, fetches the input method area and returns the
 * status-changed signal pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class InputMethodContext
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_InputMethodContext_HideInputPanel")]
        internal static extern void HideInputPanel(nint inputMethodContext);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_InputMethodContext_GetInputPanelState")]
        internal static extern int GetInputPanelState(nint inputMethodContext);

        /// <summary>
        /// The area comes back through four out ints written by the native call instead of through
        /// a return value.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_InputMethodContext_GetInputMethodArea")]
        internal static extern void GetInputMethodArea(nint inputMethodContext, out int x, out int y, out int width, out int height);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_InputMethodContext_StatusChangedSignal")]
        internal static extern nint StatusChangedSignal(nint inputMethodContext);
    }
}
