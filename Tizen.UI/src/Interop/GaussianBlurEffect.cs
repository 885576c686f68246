/*
 * Creates a native Gaussian blur effect with a given radius, returned in a typed
 * GaussianBlurEffectHandle.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class GaussianBlurEffect
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GaussianBlurEffect_New")]
        internal static extern GaussianBlurEffectHandle New(uint blurRadius);
    }
}
