/*
 * Creates and reads a native pair of unsigned values, exposed both as width/height and as x/y.
 * NewUint16Pair returns the pair wrapped in UInt16PairHandle, and every getter takes that handle.
 * DeleteUint16Pair instead takes the raw nint behind the handle.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Uint16Pair
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Uint16Pair_NewUint16Pair")]
        internal static extern UInt16PairHandle NewUint16Pair(uint width, uint height);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Uint16Pair_GetWidth")]
        internal static extern uint GetWidth(UInt16PairHandle pair);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Uint16Pair_GetHeight")]
        internal static extern uint GetHeight(UInt16PairHandle pair);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Uint16Pair_GetX")]
        internal static extern uint GetX(UInt16PairHandle pair);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Uint16Pair_GetY")]
        internal static extern uint GetY(UInt16PairHandle pair);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Uint16Pair_DeleteUint16Pair")]
        internal static extern void DeleteUint16Pair(nint pair);
    }
}
