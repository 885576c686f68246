/*
 * Wraps a native texture sampler. The public constructor creates one, and the setters forward
 * filter and wrap modes as ints to the native object, checking for a native error after each call.
 * ReleaseHandle deletes the native sampler.
 */
using System;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal
{
    public class Sampler : NObject
    {
        public Sampler() : this(Interop.Sampler.New().CheckException(), true)
        {
        }

        protected Sampler(IntPtr handle, bool ownsHandle) : base(handle, ownsHandle)
        {
        }

        public void SetFilterMode(FilterMode minFilter, FilterMode magFilter)
        {
            // Minification and magnification filters are set together in one native call.
            Interop.Sampler.SetFilterMode(Handle, (int)minFilter, (int)magFilter);
            NativeHandleExtensions.CheckException();
        }

        public void SetWrapMode(ImageWrapMode uWrap, ImageWrapMode vWrap)
        {
            Interop.Sampler.SetWrapMode(Handle, (int)uWrap, (int)vWrap);
            NativeHandleExtensions.CheckException();
        }

        /// <summary>
        /// Overload for three axes named r, s and t. The two-argument form above covers u and v
        /// only.
        /// </summary>
        public void SetWrapMode(ImageWrapMode rWrap, ImageWrapMode sWrap, ImageWrapMode tWrap)
        {
            Interop.Sampler.SetWrapMode(Handle, (int)rWrap, (int)sWrap, (int)tWrap);
            NativeHandleExtensions.CheckException();
        }

        protected override void ReleaseHandle(IntPtr handle)
        {
            Interop.Sampler.DeleteSampler(handle);
        }
    }
}
