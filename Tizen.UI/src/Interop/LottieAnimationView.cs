/*
 * Reads from the native binder library the integer identifiers of the actions an animated vector
 * image visual accepts: play, pause, stop, jump-to and set-dynamic-property. Each getter takes no
 * arguments and returns a plain int. Managed code can therefore use the value the native side
 * defines instead of holding a constant of its own, at the cost of a native call per read.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class LottieAnimationView
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LottieAnimationView_AnimatedVectorImageVisualActionPlayGet")]
        internal static extern int AnimatedVectorImageVisualActionPlayGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LottieAnimationView_AnimatedVectorImageVisualActionPauseGet")]
        internal static extern int AnimatedVectorImageVisualActionPauseGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LottieAnimationView_AnimatedVectorImageVisualActionStopGet")]
        internal static extern int AnimatedVectorImageVisualActionStopGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LottieAnimationView_AnimatedVectorImageVisualActionJumpToGet")]
        internal static extern int AnimatedVectorImageVisualActionJumpToGet();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_LottieAnimationView_AnimatedVectorImageVisualActionSetDynamicPropertyGet")]
        internal static extern int AnimatedVectorImageVisualActionSetDynamicPropertyGet();
    }
}
