/*
 * Creates native rotations from an angle and an axis, combines two by multiplication, and frees
 * them.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Rotation
    {
        /// <summary>
        /// Angle and axis are handles to existing native Radian and Vector3 objects.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Rotation_NewRotation")]
        internal static extern RotationHandle NewRotation(RadianHandle angle, Vector3Handle axis);

        /// <summary>
        /// Returns a new RotationHandle for the product and leaves both input handles in place.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Rotation_MultiplyQuaternion")]
        internal static extern RotationHandle MultiplyQuaternion(RotationHandle rotation, RotationHandle other);

        /// <summary>
        /// Release takes the raw pointer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Rotation_DeleteRotation")]
        internal static extern void DeleteRotation(nint rotation);
    }
}
