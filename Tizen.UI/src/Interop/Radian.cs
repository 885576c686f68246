/*
 * Binds creation of a native radian from a float angle, returned as the kind of RadianHandle that
 * PanGestureDetector.AddDirection takes, and its deletion by raw pointer.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Radian
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Radian_NewRadian")]
        internal static extern RadianHandle NewRadian(float radian);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Radian_DeleteRadian")]
        internal static extern void DeleteRadian(nint radian);
    }
}
