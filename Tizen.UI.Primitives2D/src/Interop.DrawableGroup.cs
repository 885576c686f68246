/*
 * Declares the native calls behind a drawable group. New creates a group and returns its handle as
 * an nint. The other three calls take that handle first and then add one drawable, remove one
 * drawable, or remove every drawable the group holds.
 */
using System.Runtime.InteropServices;

namespace Tizen.UI.Primitives2D
{
    internal static partial class Interop
    {
        internal static class DrawableGroup
        {
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DrawableGroup_New")]
            public static extern nint New();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DrawableGroup_AddDrawable")]
            public static extern void AddDrawable(nint drawableGroup, nint drawable);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DrawableGroup_RemoveDrawable")]
            public static extern void RemoveDrawable(nint drawableGroup, nint drawable);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_DrawableGroup_RemoveAllDrawables")]
            public static extern void RemoveAllDrawables(nint drawableGroup);
        }
    }
}
