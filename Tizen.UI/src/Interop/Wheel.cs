/*
 * Reads the fields of a native wheel event from its raw pointer: type, direction, delta, modifier
 * bits, timestamp and point. It also offers shortcuts for the Shift, Ctrl and Alt modifiers, and
 * DeleteWheel as the release entry point.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Wheel
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_TypeGet")]
        internal static extern int TypeGet(nint wheel);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_DirectionGet")]
        internal static extern int DirectionGet(nint wheel);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_DeltaGet")]
        internal static extern int DeltaGet(nint wheel);

        /// <summary>
        /// The modifiers come back as a raw uint bit set. IsShiftModifier, IsCtrlModifier and
        /// IsAltModifier are separate native queries, so managed code can check those three without
        /// knowing the bit layout.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_ModifiersGet")]
        internal static extern uint ModifiersGet(nint wheel);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_TimeStampGet")]
        internal static extern uint TimeStampGet(nint wheel);

        /// <summary>
        /// The point is a raw pointer to a native vector, not a wrapped handle.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_PointGet")]
        internal static extern nint PointGet(nint wheel);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_IsShiftModifier")]
        internal static extern bool IsShiftModifier(nint wheel);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_IsCtrlModifier")]
        internal static extern bool IsCtrlModifier(nint wheel);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_IsAltModifier")]
        internal static extern bool IsAltModifier(nint wheel);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Wheel_DeleteWheel")]
        internal static extern void DeleteWheel(nint wheel);
    }
}
