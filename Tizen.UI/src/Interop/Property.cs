/*
 * Binds native animatable properties and property arrays. NewProperty creates a property with the
 * given name for the object behind a raw pointer and returns a handle whose index PropertyIndexGet
 * reads. NewPropertyArray creates an array that ArrayPushBack grows and that ArrayCount and
 * ArrayGetElementAt read. The delete calls take raw pointers.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Property
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_NewProperty")]
        internal static extern AnimatablePropertyHandle NewProperty(nint handle, string name);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_PropertyIndexGet")]
        internal static extern int PropertyIndexGet(AnimatablePropertyHandle property);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_DeleteProperty")]
        internal static extern void DeleteProperty(nint property);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_NewPropertyArray")]
        internal static extern PropertyArrayHandle NewPropertyArray();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_ArrayPushBack")]
        internal static extern void ArrayPushBack(PropertyArrayHandle array, PropertyValueHandle value);

        /// <summary>
        /// Returns the element as a raw nint, unlike ArrayPushBack, which takes a
        /// PropertyValueHandle.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_ArrayGetElementAt")]
        internal static extern nint ArrayGetElementAt(PropertyArrayHandle array, uint index);

        /// <summary>
        /// The count is uint, so for an empty array ArrayCount() - 1 wraps to 4294967295; loop with
        /// i &lt; count instead.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_ArrayCount")]
        internal static extern uint ArrayCount(PropertyArrayHandle array);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_DeletePropertyArray")]
        internal static extern void DeletePropertyArray(nint array);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Property_DeletePropertyKey")]
        internal static extern void DeletePropertyKey(nint key);
    }
}
