/*
 * Static helpers that forward application-wide settings to the native style manager, window
 * keyboard repeat, gesture options and visual factory. The style manager handle is fetched on
 * first use and reused by the broken-image setters. After each native gesture or shader call, a
 * pending native exception is retrieved and rethrown as a managed exception.
 */
using System;
using Tizen.UI.Internal;
using Tizen.UI.Interop;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    public static class UISettings
    {
        private static StyleManagerHandle s_styleManagerHandle;
        /// <summary>
        /// Fetched on first access and then reused for every later call.
        /// </summary>
        private static StyleManagerHandle StyleManagerHandle
        {
            get
            {
                if (s_styleManagerHandle is null)
                {
                    s_styleManagerHandle = StyleManager.Get();
                }

                return s_styleManagerHandle;
            }
        }

        /// <summary>
        /// Sets a "broken image" URL.
        /// </summary>
        /// <remarks>
        /// This API is equivalent to calling SetBrokenImageUrl with each BrokenImageType.
        /// </remarks>
        /// <param name="url">The broken image URL.</param>
        public static void SetBrokenImageUrl(string url)
        {
            // The same URL is stored for type indices 0, 1 and 2.
            StyleManager.SetBrokenImageUrl(StyleManagerHandle, 0, url);
            StyleManager.SetBrokenImageUrl(StyleManagerHandle, 1, url);
            StyleManager.SetBrokenImageUrl(StyleManagerHandle, 2, url);
        }

        /// <summary>
        /// Sets a "broken image" URL.
        /// </summary>
        /// <param name="type">The broken image type.</param>
        /// <param name="url">The broken image URL.</param>
        public static void SetBrokenImageUrl(BrokenImageType type, string url)
        {
            // The enum is passed to the native side as its uint value.
            StyleManager.SetBrokenImageUrl(StyleManagerHandle, (uint)type, url);
        }

        public static void SetKeyRepeat(float rate, float delay)
        {
            // Passes the rate and delay straight to the native keyboard repeat setting.
            Interop.Window.SetKeyboardRepeatInfo(rate, delay);
        }

        public static void SetDoubleTapTimeout(int ms)
        {
            // The milliseconds are cast to uint. A native exception left pending by the call is
            // rethrown here.
            GestureOptions.SetDoubleTapTimeout((uint)ms);
            if (NDalicPINVOKE.SWIGPendingException.Pending)
            {
                throw NDalicPINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public static void SetLongPressMinimumHoldingTime(int ms)
        {
            GestureOptions.SetLongPressMinimumHoldingTime((uint)ms);
            if (NDalicPINVOKE.SWIGPendingException.Pending)
            {
                throw NDalicPINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public static void SetPinchMinimumDistance(float distance)
        {
            GestureOptions.SetPinchGestureMinimumDistance(distance);
            if (NDalicPINVOKE.SWIGPendingException.Pending)
            {
                throw NDalicPINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public static void SetTapRecognizerTime(int ms)
        {
            GestureOptions.SetTapRecognizerTime((uint)ms);
            if (NDalicPINVOKE.SWIGPendingException.Pending)
            {
                throw NDalicPINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public static void UsePreCompiledShader()
        {
            IntPtr visualFactoryPtr = VisualFactory.Get();
            // A zero factory handle is logged and the method returns without throwing and without
            // enabling anything.
            if (visualFactoryPtr == IntPtr.Zero)
            {
                Log.Error("Failed to get VisualFactory handle!");
                return;
            }

            VisualFactory.UsePreCompiledShader(visualFactoryPtr);
            // Any native exception left pending after enabling precompiled shaders is rethrown.
            if (NDalicPINVOKE.SWIGPendingException.Pending)
            {
                throw NDalicPINVOKE.SWIGPendingException.Retrieve();
            }
        }
    }
}
