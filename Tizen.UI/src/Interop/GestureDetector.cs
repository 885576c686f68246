/*
 * Operates a native gesture detector through raw pointers. It attaches the detector to actors and
 * detaches it, cancels the other detectors, feeds it touch events and deletes it.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class GestureDetector
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureDetector_Attach")]
        internal static extern void Attach(nint detector, nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureDetector_Detach")]
        internal static extern void Detach(nint detector, nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureDetector_CancelAllOtherGestureDetectors")]
        internal static extern void CancelAllOtherGestureDetectors(nint detector);

        /// <summary>
        /// Hands the actor and the touch event to the detector and returns a bool read as a
        /// four-byte native BOOL.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureDetector_HandleEvent")]
        internal static extern bool HandleEvent(nint detector, nint actor, nint touch);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_GestureDetector_DeleteGestureDetector")]
        internal static extern void DeleteGestureDetector(nint detector);
    }
}
