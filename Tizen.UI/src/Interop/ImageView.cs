/*
 * Creates a native image view and returns its raw pointer, without a typed handle.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class ImageView
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ImageView_New")]
        internal static extern nint New();
    }
}
