/*
 * Creates and deletes a native key event and reads it through its raw pointer. The state comes
 * back as an int, and the pressed key name comes back as a string that the marshaler copies into
 * managed memory.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Key
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Key_New")]
        internal static extern nint New();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Key_DeleteKey")]
        internal static extern void DeleteKey(nint key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Key_StateGet")]
        internal static extern int StateGet(nint key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Key_KeyPressedNameGet")]
        internal static extern string KeyPressedNameGet(nint key);
    }
}
