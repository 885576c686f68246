/*
 * Reads fields of a native gesture through its raw pointer, returning state, source type and
 * source data as ints and time as a uint, and deletes the gesture.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Gesture
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Gesture_StateGet")]
        internal static extern int StateGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Gesture_SourceTypeGet")]
        internal static extern int SourceTypeGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Gesture_SourceDataGet")]
        internal static extern int SourceDataGet(nint gesture);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Gesture_TimeGet")]
        internal static extern uint TimeGet(nint gesture);

        /// <summary>
        /// After deletion, the gesture pointer must not be passed to the getters above.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Gesture_DeleteGesture")]
        internal static extern void DeleteGesture(nint gesture);
    }
}
