/*
 * Declares the native constructor of a mask effect, built from a source view pointer and returned
 * as a MaskEffectHandle.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class MaskEffect
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_MaskEffect_New")]
        internal static extern MaskEffectHandle New(nint sourceView);
    }
}
