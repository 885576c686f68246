/*
 * Binds a native four-component float vector wrapped in Vector4Handle, the type taken by
 * Window.SetBackgroundColor and View.InternalRetrievingVisualPropertyVector4. Components can be
 * read as X/Y/Z/W or through separate R/G/B/A getters. NewVector4 takes no arguments, so values
 * are set afterwards through the setters. DeleteVector4 takes the raw nint rather than the handle.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Vector4
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_NewVector4")]
        internal static extern Vector4Handle NewVector4();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_XGet")]
        internal static extern float XGet(Vector4Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_YGet")]
        internal static extern float YGet(Vector4Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_ZGet")]
        internal static extern float ZGet(Vector4Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_WGet")]
        internal static extern float WGet(Vector4Handle vector);

        /// <summary>
        /// The colour-named getters are separate native symbols, and this class declares setters
        /// only for X, Y, Z and W.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_RGet")]
        internal static extern float RGet(Vector4Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_GGet")]
        internal static extern float GGet(Vector4Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_BGet")]
        internal static extern float BGet(Vector4Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_AGet")]
        internal static extern float AGet(Vector4Handle vector);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_XSet")]
        internal static extern void XSet(Vector4Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_YSet")]
        internal static extern void YSet(Vector4Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_ZSet")]
        internal static extern void ZSet(Vector4Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_WSet")]
        internal static extern void WSet(Vector4Handle vector, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Vector4_DeleteVector4")]
        internal static extern void DeleteVector4(nint vector);
    }
}
