/*
 * Declares the native calls for a picture. New returns its handle, Load takes that handle and a
 * url string, and SetSize takes the handle with a Vector2Handle size.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        internal static class Picture
        {
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Picture_New")]
            public static extern nint New();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Picture_Load")]
            public static extern void Load(nint picture, string url);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Picture_SetSize")]
            public static extern void SetSize(nint picture, Vector2Handle size);
        }
    }
}
