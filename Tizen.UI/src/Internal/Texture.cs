/*
 * Wraps a native texture. It can be created empty with a type, pixel format and size, or from a
 * native image source or a raw surface pointer. Pixel data is pushed in with Upload, whose bool
 * result comes from the native side after an exception check. Width and height are read back from
 * the native object rather than stored.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    public class Texture : NObject
    {
        public Texture(TextureType type, PixelFormat format, uint width, uint height) : this(Interop.Texture.New((int)type, (int)format, width, height).CheckException(), true)
        {
        }

        public Texture(NativeImageSource nativeImageSource) : this(Interop.Texture.NewWithNativeImageSource(nativeImageSource.Handle).CheckException(), true)
        {
        }

        public Texture(IntPtr tbmSurface) : this(Interop.Texture.NewWithTbmSurface(tbmSurface).CheckException(), true)
        {
        }

        protected Texture(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        public bool Upload(PixelData pixelData)
        {
            return Interop.Texture.Upload(Handle, pixelData).CheckException();
        }

        /// <summary>
        /// Partial upload into one layer and mipmap level. For example, offsets 16, 16 with width
        /// and height 32, 32 write a 32×32 block starting 16 pixels in on each axis.
        /// </summary>
        public bool Upload(PixelData pixelData, uint layer, uint mipmap, uint xOffset, uint yOffset, uint width, uint height)
        {
            return Interop.Texture.Upload(Handle, pixelData, layer, mipmap, xOffset, yOffset, width, height).CheckException();
        }

        /// <summary>
        /// Asks the native side to build the mipmap levels, then checks for a native error.
        /// </summary>
        public void GenerateMipmaps()
        {
            Interop.Texture.GenerateMipmaps(Handle);
            NativeHandleExtensions.CheckException();
        }

        public uint GetWidth()
        {
            return Interop.Texture.GetWidth(Handle).CheckException();
        }

        public uint GetHeight()
        {
            return Interop.Texture.GetHeight(Handle).CheckException();
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Texture.DeleteTexture(handle);
        }
    }
}
