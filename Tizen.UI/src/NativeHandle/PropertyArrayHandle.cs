/*
 * Owns a native property array through a SafeHandle, with extensions that append a value through
 * ArrayPushBack and read an element by position.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.InteropServices;
    public static class PropertyArrayExtensions
    {
        public static void Add(this PropertyArrayHandle handle, PropertyValueHandle value)
        {
            Property.ArrayPushBack(handle, value);
        }
        /// <summary>
        /// The index is cast to uint, so -1 becomes 4294967295; the element comes back in a
        /// non-owning wrapper, so disposing it never calls DeletePropertyValue.
        /// </summary>
        public static PropertyValueHandle GetAt(this PropertyArrayHandle handle, int index)
        {
            return new PropertyValueHandle(Property.ArrayGetElementAt(handle, (uint)index), false);
        }
    }
    public class PropertyArrayHandle : SafeHandle
    {
        public PropertyArrayHandle() : base(System.IntPtr.Zero, true)
        {
        }
        public override bool IsInvalid
        {
            get
            {
                return handle == System.IntPtr.Zero;
            }
        }
        protected override bool ReleaseHandle()
        {
            Property.DeletePropertyArray(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
}
