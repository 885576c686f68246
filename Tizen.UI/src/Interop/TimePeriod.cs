/*
 * Builds a native time period from delay and duration in seconds and frees it.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class TimePeriod
    {
        /// <summary>
        /// Both values are floats in seconds.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TimePeriod_NewTimePeriod")]
        internal static extern TimePeriodHandle NewTimePeriod(float delaySeconds, float durationSeconds);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_TimePeriod_DeleteTimePeriod")]
        internal static extern void DeleteTimePeriod(nint timePeriod);
    }
}
