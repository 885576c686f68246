/*
 * Compiles a native shader from vertex and fragment source strings and frees it.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Shader
    {
        /// <summary>
        /// Both sources are passed as strings. Hints is a plain int handed through unchanged.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shader_New")]
        internal static extern nint New(string vertexShader, string fragmentShader, int hints);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Shader_DeleteShader")]
        internal static extern void DeleteShader(nint shader);
    }
}
