/*
 * Creates native textures from a type, format and size or from an existing native image source or
 * surface. It uploads pixel data, generates mipmaps, reads the size back, and frees the texture.
 * Texture and pixel data pass as raw pointers.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Texture
    {
        /// <summary>
        /// Type and format are plain ints. Width and height are unsigned.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_New")]
        internal static extern nint New(int type, int format, uint width, uint height);

        /// <summary>
        /// This and NewWithTbmSurface wrap an existing native object instead of allocating by size.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_NewWithNativeImageSource")]
        internal static extern nint NewWithNativeImageSource(nint nativeImageSource);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_NewWithTbmSurface")]
        internal static extern nint NewWithTbmSurface(nint tbmSurface);

        /// <summary>
        /// Reports success as a bool. The overload below uploads only a region.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_Upload")]
        internal static extern bool Upload(nint texture, nint pixelData);

        /// <summary>
        /// Selects a layer and mipmap level, then places a width by height block at the given x and
        /// y offsets.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_Upload_Region")]
        internal static extern bool Upload(nint texture, nint pixelData, uint layer, uint mipmap, uint xOffset, uint yOffset, uint width, uint height);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_GenerateMipmaps")]
        internal static extern void GenerateMipmaps(nint texture);

        /// <summary>
        /// Width and height are read back with separate calls.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_GetWidth")]
        internal static extern uint GetWidth(nint texture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_GetHeight")]
        internal static extern uint GetHeight(nint texture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Texture_DeleteTexture")]
        internal static extern void DeleteTexture(nint texture);
    }
}
