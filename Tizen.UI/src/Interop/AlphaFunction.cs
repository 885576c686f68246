/*
 * Builds native alpha functions from a built-in int, a managed callback or two control points;
 * argument types pick the entry point, so an int reaches the built-in one.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class AlphaFunction
    {
        internal delegate float UserAlphaFunction(float progress);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_AlphaFunction_NewAlphaFunction_Builtin")]
        internal static extern nint NewAlphaFunction(int builtin);

        /// <summary>
        /// The delegate becomes a function pointer, so the caller keeps the delegate referenced for
        /// as long as native code may call it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_AlphaFunction_NewAlphaFunction_User")]
        internal static extern nint NewAlphaFunction(UserAlphaFunction function);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_AlphaFunction_NewAlphaFunction_Bezier")]
        internal static extern nint NewAlphaFunction(Vector2Handle controlPoint1, Vector2Handle controlPoint2);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_AlphaFunction_DeleteAlphaFunction")]
        internal static extern void DeleteAlphaFunction(nint alphaFunction);
    }
}
