/*
 * Binds the native binder calls that build a rectangle from integer position and size and later
 * free it.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Rectangle
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Rectangle_NewRectangle")]
        internal static extern RectangleHandle NewRectangle(int x, int y, int width, int height);

        /// <summary>
        /// Takes a raw nint, not the RectangleHandle that NewRectangle returns, so the caller
        /// passes the native address when releasing.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Rectangle_DeleteRectangle")]
        internal static extern void DeleteRectangle(nint rectangle);
    }
}
