using System.Runtime.InteropServices;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        /// <summary>
        /// The native canvas behind VectorView: an actor that draws its drawables in order,
        /// scaled from its view box to its size.
        /// </summary>
        internal static class CanvasView
        {
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CanvasView_New")]
            public static extern nint New();

            /// <summary>
            /// The same native getter that Tizen.UI.Components.Material's SmartTipBackground declares for itself.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CanvasView_Property_VIEWBOX_get")]
            public static extern int PropertyViewBoxGet();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CanvasView_AddDrawable")]
            public static extern void AddDrawable(nint canvasView, nint drawable);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CanvasView_RemoveDrawable")]
            public static extern void RemoveDrawable(nint canvasView, nint drawable);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_CanvasView_RemoveAllDrawables")]
            public static extern void RemoveAllDrawables(nint canvasView);
        }
    }
}
