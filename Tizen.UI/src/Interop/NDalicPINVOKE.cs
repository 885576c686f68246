/*
 * Carries native errors back into managed code and binds the native application's creation, main
 * loop and lifecycle signals. When SWIGExceptionHelper is initialized it registers
 * SetPendingException with the native library. An error the library reports is stored as an
 * InvalidOperationException in a per-thread slot, and ThrowExceptionIfExists throws it and clears
 * it. The application externs all work on raw nint pointers.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI
{
    internal static class NDalicPINVOKE
    {
        /// <summary>
        /// Reading this field makes sure the native library reports its errors before the first native call.
        /// </summary>
        internal static readonly SWIGExceptionHelper swigExceptionHelper = new SWIGExceptionHelper();

        /// <summary>
        /// Registers the callback through which the native library reports an error of the current call.
        /// </summary>
        internal class SWIGExceptionHelper
        {
            internal delegate void ExceptionDelegate(string message);

            /// <summary>
            /// Held in a static field so the delegate stays reachable, because the function pointer
            /// native code keeps is valid only while the delegate is not collected. Field
            /// initializers run before the static constructor body, so this is already non-null
            /// when it is registered below.
            /// </summary>
            static readonly ExceptionDelegate s_exceptionDelegate = SetPendingException;

            /// <summary>
            /// Runs once, the first time the type is used, which is when NDalicPINVOKE's
            /// swigExceptionHelper field is initialized.
            /// </summary>
            static SWIGExceptionHelper()
            {
                RegisterExceptionCallback(s_exceptionDelegate);
            }

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_RegisterExceptionCallback")]
            static extern void RegisterExceptionCallback(ExceptionDelegate callback);

            static void SetPendingException(string message)
            {
                SWIGPendingException.Set(new InvalidOperationException(message));
            }
        }

        /// <summary>
        /// The error reported by the native library on this thread, kept until it is retrieved.
        /// </summary>
        internal static class SWIGPendingException
        {
            /// <summary>
            /// ThreadStatic gives each thread its own slot, which starts out null. An error
            /// reported during a call on one thread is seen only by ThrowExceptionIfExists running
            /// on that same thread.
            /// </summary>
            [ThreadStatic]
            static Exception s_pending;

            internal static bool Pending => s_pending != null;

            internal static void Set(Exception e)
            {
                // Overwrites any error not yet retrieved, so only the latest one survives: two
                // reports before one check leave just the second.
                s_pending = e;
            }

            internal static Exception Retrieve()
            {
                Exception e = s_pending;
                // Clearing the slot before returning means an error is thrown at most once; a
                // second check straight afterwards finds the slot empty.
                s_pending = null;
                return e;
            }
        }

        internal static void ThrowExceptionIfExists()
        {
            // Returns silently when no error is pending.
            if (SWIGPendingException.Pending)
            {
                throw SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// argv is a single marshalled string, not an array, and argc is passed through unchanged.
        /// An error the native side reports here is only stored; nothing is thrown until
        /// ThrowExceptionIfExists runs.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationNewManual4")]
        internal static extern nint ApplicationNewManual4(int argc, string argv, string stylesheet, int windowMode);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationNewWithWindowSizePosition")]
        internal static extern nint ApplicationNewWithWindowSizePosition(int argc, string argv, string stylesheet, int windowMode, RectangleHandle windowPosition);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationMainLoop")]
        internal static extern void ApplicationMainLoop(nint application);

        /// <summary>
        /// Each signal getter returns a bare nint, so nothing on the managed side tracks that
        /// signal's lifetime.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationInitSignal")]
        internal static extern nint ApplicationInitSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationTerminateSignal")]
        internal static extern nint ApplicationTerminateSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationPauseSignal")]
        internal static extern nint ApplicationPauseSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationResumeSignal")]
        internal static extern nint ApplicationResumeSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationResetSignal")]
        internal static extern nint ApplicationResetSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationLanguageChangedSignal")]
        internal static extern nint ApplicationLanguageChangedSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationRegionChangedSignal")]
        internal static extern nint ApplicationRegionChangedSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationAppControlSignal")]
        internal static extern nint ApplicationAppControlSignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationLowBatterySignal")]
        internal static extern nint ApplicationLowBatterySignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationLowMemorySignal")]
        internal static extern nint ApplicationLowMemorySignal(nint application);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ApplicationDeviceOrientationChangedSignal")]
        internal static extern nint ApplicationDeviceOrientationChangedSignal(nint application);
    }
}
