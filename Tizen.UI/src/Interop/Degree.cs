/*
 * Creates a native degree value from a float, returned as a typed DegreeHandle, and deletes it
 * through its raw pointer.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Degree
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Degree_NewDegree")]
        internal static extern DegreeHandle NewDegree(float degree);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Degree_DeleteDegree")]
        internal static extern void DeleteDegree(nint degree);
    }
}
