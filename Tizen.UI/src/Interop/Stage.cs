/*
 * Reaches the current native stage and reads its DPI or reads and changes its rendering behavior.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Stage
    {
        /// <summary>
        /// Returns a raw pointer with no matching delete call in this class. Every other call here
        /// takes that pointer as its stage argument.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Stage_GetCurrent")]
        internal static extern nint GetCurrent();

        /// <summary>
        /// The DPI arrives as a Vector2Handle, a separate native object, not as two numbers.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Stage_GetDpi")]
        internal static extern Vector2Handle GetDpi(nint stage);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Stage_GetRenderingBehavior")]
        internal static extern int GetRenderingBehavior(nint stage);

        /// <summary>
        /// Behavior is an int, which GetRenderingBehavior returns in the same form.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Stage_SetRenderingBehavior")]
        internal static extern void SetRenderingBehavior(nint stage, int renderingBehavior);
    }
}
