/*
 * Builds render effects through static factories; each subclass keeps its input and creates a
 * native handle only when CreateNativeHandle is called. Blur radii are rounded to a whole number
 * and cast to unsigned before being passed to the native constructor.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI
{
    public abstract class RenderEffect
    {
        internal abstract SafeHandle CreateNativeHandle();

        public static RenderEffect CreateBackdropBlurEffect(float radius)
        {
            return new BackdropBlurEffect(radius);
        }

        public static RenderEffect CreateGaussianBlurEffect(float radius)
        {
            return new GaussianBlurEffect(radius);
        }

        public static RenderEffect CreateMaskEffect(View view)
        {
            return new MaskEffect(view);
        }
    }

    internal class BackdropBlurEffect : RenderEffect
    {
        private readonly float _radius;

        public BackdropBlurEffect(float radius)
        {
            _radius = radius;
        }

        internal override SafeHandle CreateNativeHandle()
        {
            // Math.Round rounds halves to even, so a radius of 2.5 gives 2 and 3.5 gives 4.
            return Interop.BackgroundBlurEffect.New((uint)Math.Round(_radius));
        }
    }

    internal class GaussianBlurEffect : RenderEffect
    {
        private readonly float _radius;

        public GaussianBlurEffect(float radius)
        {
            _radius = radius;
        }

        internal override SafeHandle CreateNativeHandle()
        {
            return Interop.GaussianBlurEffect.New((uint)Math.Round(_radius));
        }
    }

    internal class MaskEffect : RenderEffect
    {
        private readonly View _sourceView;
        private NativeHandle.MaskEffectHandle _handle;

        public MaskEffect(View sourceView)
        {
            _sourceView = sourceView;
        }

        internal override SafeHandle CreateNativeHandle()
        {
            // The source view's handle is read here, not at construction, and each call replaces
            // the handle kept in _handle with a new one.
            _handle = Interop.MaskEffect.New(_sourceView.Handle);
            return _handle;
        }
    }
}
