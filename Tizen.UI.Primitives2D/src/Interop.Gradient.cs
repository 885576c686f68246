using System.Runtime.InteropServices;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        /// <summary>
        /// Calls shared by linear and radial gradients.
        /// </summary>
        internal static class Gradient
        {
            /// <summary>
            /// stops holds count runs of five floats: offset, then R, G, B, A.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Gradient_SetColorStops")]
            public static extern void SetColorStops(nint gradient, float[] stops, uint count);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Gradient_SetSpread")]
            public static extern void SetSpread(nint gradient, int spread);
        }
    }
}
