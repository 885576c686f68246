/*
 * Declares the native calls for a linear gradient. New returns the gradient's handle. SetBounds
 * takes that handle with its start and end points, each passed as a Vector2Handle.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        internal static class LinearGradient
        {
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LinearGradient_New")]
            public static extern nint New();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LinearGradient_SetBounds")]
            public static extern void SetBounds(nint linearGradient, Vector2Handle startPoint, Vector2Handle endPoint);
        }
    }
}
