/*
 * Creates a native pair of two ints and reads each value back. NewInt32Pair returns a typed
 * Int32PairHandle that the getters take, while DeleteInt32Pair takes the raw pointer.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Int32Pair
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Int32Pair_NewInt32Pair")]
        internal static extern Int32PairHandle NewInt32Pair(int x, int y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Int32Pair_GetX")]
        internal static extern int GetX(Int32PairHandle pair);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Int32Pair_GetY")]
        internal static extern int GetY(Int32PairHandle pair);

        /// <summary>
        /// Once the pair is deleted, its handle must not reach GetX or GetY again.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Int32Pair_DeleteInt32Pair")]
        internal static extern void DeleteInt32Pair(nint pair);
    }
}
