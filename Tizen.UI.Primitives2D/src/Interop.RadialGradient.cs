/*
 * Declares the native calls for a radial gradient. New returns its handle, and SetBounds takes
 * that handle, a centre point as a Vector2Handle and a plain float radius.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        internal static class RadialGradient
        {
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RadialGradient_New")]
            public static extern nint New();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RadialGradient_SetBounds")]
            public static extern void SetBounds(nint radialGradient, Vector2Handle centerPoint, float radius);
        }
    }
}
