/*
 * Binds a native two-component float vector. NewVector2 creates one wrapped in Vector2Handle, and
 * the X/Y getters and setters work through that handle. DeleteVector2 takes the raw pointer
 * instead. TouchPoint.LocalSet and ScreenSet take this same handle type.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Vector2
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector2_NewVector2")]
        internal static extern Vector2Handle NewVector2();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector2_XGet")]
        internal static extern float XGet(Vector2Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector2_YGet")]
        internal static extern float YGet(Vector2Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector2_XSet")]
        internal static extern void XSet(Vector2Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector2_YSet")]
        internal static extern void YSet(Vector2Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector2_DeleteVector2")]
        internal static extern void DeleteVector2(nint vector);
    }
}
