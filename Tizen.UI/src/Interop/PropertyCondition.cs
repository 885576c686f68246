/*
 * Binds creation of a native step condition from a float step, returned as a
 * PropertyConditionHandle, and its deletion by raw pointer.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class PropertyCondition
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyCondition_StepCondition")]
        internal static extern PropertyConditionHandle StepCondition(float step);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyCondition_DeletePropertyCondition")]
        internal static extern void DeletePropertyCondition(nint condition);
    }
}
