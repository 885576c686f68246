/*
 * Reads the integer codes of the play, pause and stop actions from the native library at run time,
 * so managed code does not hard-code them; each call returns the code for one action.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class AnimatedImageView
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_AnimatedImageView_AnimatedImageVisualActionPlayGet")]
        internal static extern int AnimatedImageVisualActionPlayGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_AnimatedImageView_AnimatedImageVisualActionPauseGet")]
        internal static extern int AnimatedImageVisualActionPauseGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_AnimatedImageView_AnimatedImageVisualActionStopGet")]
        internal static extern int AnimatedImageVisualActionStopGet();
    }
}
