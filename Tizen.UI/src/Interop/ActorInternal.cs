/*
 * Declares lower-level actor calls that pass plain numbers instead of property values:
 * two-dimensional size and position, orientation by quaternion handle, natural size and current
 * property reads, opacity, focus flags and touch area offsets. Several reads return through out
 * parameters, which the marshaller passes as pointers to the caller's variables.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class ActorInternal
    {
        /// <summary>
        /// Only width and height, or x and y, are sent, so any depth component is left to the
        /// native side.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_SetSize")]
        internal static extern void SetSize(nint actor, float width, float height);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_SetPosition")]
        internal static extern void SetPosition(nint actor, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_SetOrientationQuaternion")]
        internal static extern void SetOrientationQuaternion(nint actor, RotationHandle orientation);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_RetrieveNaturalSize")]
        internal static extern bool RetrieveNaturalSize(nint actor, Vector3Handle result);

        /// <summary>
        /// Returns the three components through out floats rather than through a Vector3Handle, so
        /// no native vector object is needed; the bool reports the outcome of the read.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_RetrieveCurrentPropertyVector3XYZ")]
        internal static extern bool RetrieveCurrentPropertyVector3XYZ(nint actor, int index, out float x, out float y, out float z);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_GetCurrentOpacity")]
        internal static extern float GetCurrentOpacity(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_IsKeyboardFocusable")]
        internal static extern bool IsKeyboardFocusable(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_IsFocusableInTouch")]
        internal static extern bool IsFocusableInTouch(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_AreChildrenKeyBoardFocusable")]
        internal static extern bool AreChildrenKeyBoardFocusable(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_SetKeyboardFocusable")]
        internal static extern void SetKeyboardFocusable(nint actor, bool focusable);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_SetFocusableInTouch")]
        internal static extern void SetFocusableInTouch(nint actor, bool focusable);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_SetKeyboardFocusableChildren")]
        internal static extern void SetKeyboardFocusableChildren(nint actor, bool focusable);

        /// <summary>
        /// The offsets run left, right, bottom, top in both the getter and the setter, which is not
        /// the common left, top, right, bottom order; arguments passed in that common order would
        /// move the wrong edges with no error, since all four are int.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_GetTouchAreaOffset")]
        internal static extern void GetTouchAreaOffset(nint actor, out int left, out int right, out int bottom, out int top);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_ActorInternal_SetTouchAreaOffset")]
        internal static extern void SetTouchAreaOffset(nint actor, int left, int right, int bottom, int top);
    }
}
