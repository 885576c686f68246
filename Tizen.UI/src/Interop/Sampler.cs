/*
 * Creates a native texture sampler, sets its filtering and wrap modes as plain ints, and frees it.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Sampler
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Sampler_New")]
        internal static extern nint New();

        /// <summary>
        /// Minification and magnification filters are set in one call, so both have to be supplied
        /// together.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Sampler_SetFilterMode")]
        internal static extern void SetFilterMode(nint sampler, int minFilter, int magFilter);

        /// <summary>
        /// The two-axis wrap setter. C# picks between this overload and the three-axis one by
        /// argument count.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Sampler_SetWrapMode")]
        internal static extern void SetWrapMode(nint sampler, int uWrap, int vWrap);

        /// <summary>
        /// Same C# name as the two-axis setter, but bound to a separate entry point, so three ints
        /// reach a different native function.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Sampler_SetWrapMode_3D")]
        internal static extern void SetWrapMode(nint sampler, int rWrap, int sWrap, int tWrap);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Sampler_DeleteSampler")]
        internal static extern void DeleteSampler(nint sampler);
    }
}
