using System.Runtime.InteropServices;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        internal static class Drawable
        {
            /// <summary>
            /// The drawable is shown only where the clip drawable covers it.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Drawable_SetClipPath")]
            public static extern void SetClipPath(nint drawable, nint clip);
        }
    }
}
