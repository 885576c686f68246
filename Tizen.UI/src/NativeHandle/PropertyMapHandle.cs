/*
 * Owns a native property map through a SafeHandle and supplies extensions that fill, update,
 * remove and look up entries by int or string key. Add overloads go through PropertyMap.Insert,
 * and Set overloads go through SetValueIntKey or SetValueStringKey. Compound values are either
 * flattened into float components or wrapped first in a temporary PropertyValueHandle. Some Set
 * overloads treat a null string or a default Color as a request to remove the key. Find returns a
 * non-owning PropertyValueHandle, or null when the key is absent.
 */
namespace Tizen.UI.NativeHandle
{
    using Tizen.UI.Interop;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    public class PropertyMapHandle : SafeHandle
    {
        public PropertyMapHandle() : base(System.IntPtr.Zero, true)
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
            PropertyMap.DeletePropertyMap(handle);
            SetHandle(System.IntPtr.Zero);
            return true;
        }
    }
    public static class PropertyMapHandleExtensions
    {
        public static void Add(this PropertyMapHandle handle, int key, int value)
        {
            PropertyMap.Insert(handle, key, value);
        }
        public static void Add(this PropertyMapHandle handle, int key, bool value)
        {
            PropertyMap.Insert(handle, key, value);
        }
        /// <summary>
        /// The color is passed through ToRawColor first, and its R, G, B, A are sent as four
        /// floats.
        /// </summary>
        public static void Add(this PropertyMapHandle handle, int key, Color value)
        {
            value = value.ToRawColor();
            PropertyMap.Insert(handle, key, value.R, value.G, value.B, value.A);
        }
        public static void Add(this PropertyMapHandle handle, int key, float value)
        {
            PropertyMap.Insert(handle, key, value);
        }
        public static void Add(this PropertyMapHandle handle, int key, string value)
        {
            PropertyMap.Insert(handle, key, value);
        }
        public static void Add(this PropertyMapHandle handle, int key, Point value)
        {
            PropertyMap.Insert(handle, key, value.X, value.Y);
        }
        /// <summary>
        /// A Size becomes three floats with a fixed third component of 1.0f, so Size(100, 50) is
        /// stored as (100, 50, 1).
        /// </summary>
        public static void Add(this PropertyMapHandle handle, int key, Size value)
        {
            PropertyMap.Insert(handle, key, value.Width, value.Height, 1.0f);
        }
        public static void Add(this PropertyMapHandle handle, string key, Color value)
        {
            value = value.ToRawColor();
            PropertyMap.Insert(handle, key, value.R, value.G, value.B, value.A);
        }
        public static void Add(this PropertyMapHandle handle, string key, Point value)
        {
            PropertyMap.Insert(handle, key, value.X, value.Y);
        }
        public static void Add(this PropertyMapHandle handle, string key, float value)
        {
            PropertyMap.Insert(handle, key, value);
        }
        public static void Add(this PropertyMapHandle handle, string key, int value)
        {
            PropertyMap.Insert(handle, key, value);
        }
        /// <summary>
        /// The bool is wrapped in a temporary PropertyValueHandle, which the using block releases
        /// once Insert returns.
        /// </summary>
        public static void Add(this PropertyMapHandle handle, string key, bool value)
        {
            using (var v = PropertyValueHandleExtensions.ToValue(value))
            {
                PropertyMap.Insert(handle, key, v);
            }
        }
        public static void Add(this PropertyMapHandle handle, int key, PropertyValueHandle value)
        {
            PropertyMap.Insert(handle, key, value);
        }
        /// <summary>
        /// The nested map is wrapped as a temporary property value and released when the using
        /// block ends, after Insert.
        /// </summary>
        public static void Add(this PropertyMapHandle handle, int key, PropertyMapHandle value)
        {
            using (var v = PropertyValueHandleExtensions.ToValue(value))
            {
                PropertyMap.Insert(handle, key, v);
            }
        }
        public static void Set(this PropertyMapHandle handle, int key, int value)
        {
            PropertyMap.SetValueIntKey(handle, key, value);
        }
        /// <summary>
        /// Sides go out as Left, Right, Bottom, Top, the same order ToNativeRectangle uses for a
        /// Thickness.
        /// </summary>
        public static void Set(this PropertyMapHandle handle, int key, Thickness value)
        {
            PropertyMap.SetValueIntKey(handle, key, value.Left, value.Right, value.Bottom, value.Top);
        }
        public static void Set(this PropertyMapHandle handle, int key, PropertyValueHandle value)
        {
            PropertyMap.SetValueIntKey(handle, key, value);
        }
        /// <summary>
        /// Uses the same temporary-value wrapping as the nested-map Add, but through
        /// SetValueIntKey.
        /// </summary>
        public static void Set(this PropertyMapHandle handle, int key, PropertyMapHandle value)
        {
            using (var v = PropertyValueHandleExtensions.ToValue(value))
            {
                PropertyMap.SetValueIntKey(handle, key, v);
            }
        }
        /// <summary>
        /// Corners go out as TopLeft, TopRight, BottomRight, BottomLeft, matching
        /// CornerRadius.ToNative.
        /// </summary>
        public static void Set(this PropertyMapHandle handle, int key, CornerRadius value)
        {
            PropertyMap.SetValueIntKey(handle, key, value.TopLeft, value.TopRight, value.BottomRight, value.BottomLeft);
        }
        /// <summary>
        /// A null string removes the key instead of storing a value, so passing null clears an
        /// earlier entry.
        /// </summary>
        public static void Set(this PropertyMapHandle handle, int key, string value)
        {
            if (value == null)
            {
                handle.Remove(key);
                return;
            }
            PropertyMap.SetValueIntKey(handle, key, value);
        }
        public static void Set(this PropertyMapHandle handle, int key, bool value)
        {
            PropertyMap.SetValueIntKey(handle, key, value);
        }
        /// <summary>
        /// A default Color removes the key instead of writing it; any other color is run through
        /// ToRawColor and written as four floats.
        /// </summary>
        public static void Set(this PropertyMapHandle handle, int key, Color value)
        {
            if (value.IsDefault)
            {
                handle.Remove(key);
                return;
            }
            value = value.ToRawColor();
            PropertyMap.SetValueIntKey(handle, key, value.R, value.G, value.B, value.A);
        }
        public static void Set(this PropertyMapHandle handle, int key, float value)
        {
            PropertyMap.SetValueIntKey(handle, key, value);
        }
        public static void Set(this PropertyMapHandle handle, int key, Point value)
        {
            PropertyMap.SetValueIntKey(handle, key, value.X, value.Y);
        }
        /// <summary>
        /// X, Y, Width and Height are written as four floats, in that order.
        /// </summary>
        public static void Set(this PropertyMapHandle handle, int key, Rect value)
        {
            PropertyMap.SetValueIntKey(handle, key, value.X, value.Y, value.Width, value.Height);
        }
        /// <summary>
        /// Follows the same remove-on-default rule as the int-key Color overload.
        /// </summary>
        public static void Set(this PropertyMapHandle handle, string key, Color value)
        {
            if (value.IsDefault)
            {
                handle.Remove(key);
                return;
            }
            value = value.ToRawColor();
            PropertyMap.SetValueStringKey(handle, key, value.R, value.G, value.B, value.A);
        }
        public static void Set(this PropertyMapHandle handle, string key, Point value)
        {
            PropertyMap.SetValueStringKey(handle, key, value.X, value.Y);
        }
        public static void Set(this PropertyMapHandle handle, string key, float value)
        {
            PropertyMap.SetValueStringKey(handle, key, value);
        }
        public static void Set(this PropertyMapHandle handle, string key, bool value)
        {
            PropertyMap.SetValueStringKey(handle, key, value);
        }
        public static void Set(this PropertyMapHandle handle, string key, string value)
        {
            PropertyMap.SetValueStringKey(handle, key, value);
        }
        public static void Remove(this PropertyMapHandle handle, int key)
        {
            PropertyMap.Remove(handle, key);
        }
        public static void Remove(this PropertyMapHandle handle, string key)
        {
            PropertyMap.Remove(handle, key);
        }
        /// <summary>
        /// Tries to lookup the value corresponding to the given key.
        /// </summary>
        /// <param name="key">The key needed to look up the value.</param>
        /// <param name="handle">The handle to PropertyMap which it is to find from.</param>
        /// <returns>The it has the given value if the key matches with given the key; returns null, otherwise.</returns>
        public static PropertyValueHandle Find(this PropertyMapHandle handle, int key)
        {
            // A zero pointer means the key is absent and becomes null; otherwise the wrapper is
            // created with ownsHandle false, so disposing it never calls DeletePropertyValue.
            var ret = PropertyMap.Find(handle, key);
            if (ret == System.IntPtr.Zero)
            {
                return null;
            }
            else
            {
                return new PropertyValueHandle(ret, false);
            }
        }
        /// <summary>
        /// Looks up by string key, with the same null and non-owning rules as the int-key Find.
        /// </summary>
        public static PropertyValueHandle Find(this PropertyMapHandle handle, string key)
        {
            var ret = PropertyMap.Find(handle, key);
            if (ret == System.IntPtr.Zero)
            {
                return null;
            }
            else
            {
                return new PropertyValueHandle(ret, false);
            }
        }
    }
}
