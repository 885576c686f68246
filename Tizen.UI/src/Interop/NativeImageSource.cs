/*
 * Binds a native image source. NewHandle creates one with the given width, height and color depth
 * inside a wrapper, and GetHandle takes the raw pointer out of that wrapper. The buffer and source
 * calls act on that raw pointer, while Delete takes the wrapper as a raw nint.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class NativeImageSource
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NativeImageSource_NewHandle")]
        internal static extern NativeImageSourceWrapperHandle NewHandle(uint width, uint height, int colorDepth);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NativeImageSource_GetHandle")]
        internal static extern nint GetHandle(NativeImageSourceWrapperHandle wrapper);

        /// <summary>
        /// ref requires callers to assign width, height and stride before the call, and it lets
        /// native code write new values back into them.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NativeImageSource_AcquireBuffer")]
        internal static extern nint AcquireBuffer(nint nativeImageSource, ref int width, ref int height, ref int stride);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NativeImageSource_ReleaseBuffer")]
        internal static extern void ReleaseBuffer(nint nativeImageSource);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NativeImageSource_SetSource")]
        internal static extern void SetSource(nint nativeImageSource, nint tbmSurface);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_NativeImageSource_Delete")]
        internal static extern void Delete(nint wrapper);
    }
}
