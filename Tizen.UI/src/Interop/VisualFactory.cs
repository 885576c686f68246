/*
 * Gets the native visual factory as a raw pointer and switches it to pre-compiled shaders.
 * UsePreCompiledShader takes the pointer that Get returns.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class VisualFactory
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualFactory_Get")]
        internal static extern nint Get();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualFactory_UsePreCompiledShader")]
        internal static extern void UsePreCompiledShader(nint visualFactory);
    }
}
