/*
 * Creates a native layer and works on it through its raw pointer. It raises the layer to the top
 * or lowers it to the bottom, turns clipping on or off and sets the clipping box.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Interop
{
    internal static partial class Layer
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Layer_New")]
        internal static extern nint New();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Layer_RaiseToTop")]
        internal static extern void RaiseToTop(nint layer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Layer_LowerToBottom")]
        internal static extern void LowerToBottom(nint layer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Layer_SetClipping")]
        internal static extern void SetClipping(nint layer, bool enabled);

        /// <summary>
        /// The box is given as integer x, y, width and height.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Layer_SetClippingBox")]
        internal static extern void SetClippingBox(nint layer, int x, int y, int width, int height);
    }
}
