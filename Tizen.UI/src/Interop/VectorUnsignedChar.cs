/*
 * Exposes only the release entry point for a native vector of unsigned chars, given its raw
 * pointer.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class VectorUnsignedChar
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VectorUnsignedChar_DeleteVectorUnsignedChar")]
        internal static extern void DeleteVectorUnsignedChar(nint vector);
    }
}
