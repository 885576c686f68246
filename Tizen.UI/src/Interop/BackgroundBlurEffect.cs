/*
 * Creates a native background blur effect with a given blur radius and returns it in a typed
 * BackgroundBlurEffectHandle rather than a raw pointer.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class BackgroundBlurEffect
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_BackgroundBlurEffect_New")]
        internal static extern BackgroundBlurEffectHandle New(uint blurRadius);
    }
}
