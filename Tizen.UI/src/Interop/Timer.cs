/*
 * Creates a native timer with an interval in milliseconds, starts, stops and queries it, and
 * exposes its tick signal. Callbacks are connected to the signal pointer from TickSignal, and the
 * signal and the timer each have their own delete call.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Timer
    {
        /// <summary>
        /// The interval is an unsigned millisecond count given at creation. SetInterval can change
        /// it later.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_New")]
        internal static extern nint New(uint milliseconds);

        /// <summary>
        /// Start and Stop act on the timer pointer, and IsRunning reports the current state as a
        /// bool.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_Start")]
        internal static extern void Start(nint timer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_Stop")]
        internal static extern void Stop(nint timer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_IsRunning")]
        internal static extern bool IsRunning(nint timer);

        /// <summary>
        /// Returns the interval as an unsigned millisecond count.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_GetInterval")]
        internal static extern uint GetInterval(nint timer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_SetInterval")]
        internal static extern void SetInterval(nint timer, uint milliseconds);

        /// <summary>
        /// Returns a raw pointer for the tick signal, which is passed to the connect and disconnect
        /// calls below.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_TickSignal")]
        internal static extern nint TickSignal(nint timer);

        /// <summary>
        /// The callback is a native function pointer, and the disconnect must be given that same
        /// pointer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_TimerSignalTypeConnect")]
        internal static extern void TimerSignalTypeConnect(nint signal, nint callback);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_TimerSignalTypeDisconnect")]
        internal static extern void TimerSignalTypeDisconnect(nint signal, nint callback);

        /// <summary>
        /// Deletes only the signal object. DeleteTimer frees the timer itself.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_DeleteTimerSignalType")]
        internal static extern void DeleteTimerSignalType(nint signal);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Timer_DeleteTimer")]
        internal static extern void DeleteTimer(nint timer);
    }
}
