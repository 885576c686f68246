/*
 * Binds a native three-component float vector wrapped in Vector3Handle. Besides X, Y and Z, it has
 * Width and Height getters and setters, each bound to its own native entry point. NewVector3 takes
 * no arguments, so values are written through the setters after creation.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Vector3
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_NewVector3")]
        internal static extern Vector3Handle NewVector3();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_XGet")]
        internal static extern float XGet(Vector3Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_YGet")]
        internal static extern float YGet(Vector3Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_ZGet")]
        internal static extern float ZGet(Vector3Handle vector);

        /// <summary>
        /// Width and Height are bound to symbols separate from those for X and Y, and nothing in
        /// this class links the two sets.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_WidthGet")]
        internal static extern float WidthGet(Vector3Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_HeightGet")]
        internal static extern float HeightGet(Vector3Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_XSet")]
        internal static extern void XSet(Vector3Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_YSet")]
        internal static extern void YSet(Vector3Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_ZSet")]
        internal static extern void ZSet(Vector3Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_WidthSet")]
        internal static extern void WidthSet(Vector3Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_HeightSet")]
        internal static extern void HeightSet(Vector3Handle vector, float value);

        /// <summary>
        /// Takes the raw pointer, so a caller passes the address behind the handle rather than the
        /// handle itself.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector3_DeleteVector3")]
        internal static extern void DeleteVector3(nint vector);
    }
}
