/*
 * Wraps a native set of textures and samplers addressed by index. Setters pass the managed object
 * to the native set. Getters fetch a native handle, look up the managed wrapper already registered
 * for it, and always release the handle they fetched. They return that wrapper or null and never
 * create one. GetTextureCount reports the native count.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    public class TextureSet : NObject
    {
        public TextureSet() : this(Interop.TextureSet.New().CheckException(), true)
        {
        }

        public TextureSet(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        public void SetTexture(int index, Texture texture)
        {
            // The index is cast to uint without a check. In the default unchecked context, -1
            // becomes 4294967295 before it reaches the native call.
            Interop.TextureSet.SetTexture(Handle, (uint)index, texture);
            NativeHandleExtensions.CheckException();
        }

        public Texture GetTexture(int index)
        {
            IntPtr nativeHandle = IntPtr.Zero;

            try
            {
                nativeHandle = Interop.TextureSet.GetTexture(Handle, (uint)index).CheckException();
                // The as cast yields null when no Texture wrapper is registered for the handle,
                // including when the handle is zero.
                return GetObjectFromNativeObject(nativeHandle) as Texture;
            }
            finally
            {
                // The handle fetched above is a reference this method holds, so it is deleted on
                // every path once a non-zero value was obtained.
                if (nativeHandle != IntPtr.Zero)
                {
                    // Release our reference to the Texture object, the TextureSet should retain its own reference.
                    Interop.Texture.DeleteTexture(nativeHandle);
                }
            }
        }

        public void SetSampler(int index, Sampler sampler)
        {
            Interop.TextureSet.SetSampler(Handle, (uint)index, sampler);
            NativeHandleExtensions.CheckException();
        }

        public Sampler GetSampler(int index)
        {
            IntPtr nativeHandle = IntPtr.Zero;

            try
            {
                nativeHandle = Interop.TextureSet.GetSampler(Handle, (uint)index).CheckException();
                // Same lookup as GetTexture: null unless a Sampler wrapper is already registered
                // for the handle.
                return GetObjectFromNativeObject(nativeHandle) as Sampler;
            }
            finally
            {
                if (nativeHandle != IntPtr.Zero)
                {
                    // Release our reference to the Sampler object, the TextureSet should retain its own reference.
                    Interop.Sampler.DeleteSampler(nativeHandle);
                }
            }
        }

        public int GetTextureCount()
        {
            // The native count is unsigned and is cast to int for callers.
            return (int)Interop.TextureSet.GetTextureCount(Handle).CheckException();
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.TextureSet.DeleteTextureSet(handle);
        }
    }
}
