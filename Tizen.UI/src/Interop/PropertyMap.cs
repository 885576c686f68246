/*
 * Binds a native property map keyed by int or by string. Each Insert, SetValueIntKey and
 * SetValueStringKey overload is bound to its own native entry point, chosen at compile time from
 * the C# argument types. Vectors are passed as separate float components rather than as a struct.
 * Remove and Find look up a key, while Count, GetKey and GetValue read entries by position.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class PropertyMap
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_NewPropertyMap")]
        internal static extern PropertyMapHandle NewPropertyMap();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_DeletePropertyMap")]
        internal static extern void DeletePropertyMap(nint map);

        /// <summary>
        /// Overload choice follows the argument's static type: Insert(map, 1, 2) calls the Int
        /// entry point and Insert(map, 1, 2f) the Float one, so a float value needs its suffix or a
        /// cast.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_Int")]
        internal static extern void Insert(PropertyMapHandle map, int key, int value);

        /// <summary>
        /// A bool is marshalled by default as a four-byte integer, zero for false and nonzero for
        /// true.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_Bool")]
        internal static extern void Insert(PropertyMapHandle map, int key, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_Float")]
        internal static extern void Insert(PropertyMapHandle map, int key, float value);

        /// <summary>
        /// The marshaller converts the string to a native buffer that is freed when the call
        /// returns.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_String")]
        internal static extern void Insert(PropertyMapHandle map, int key, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_Value")]
        internal static extern void Insert(PropertyMapHandle map, int key, PropertyValueHandle value);

        /// <summary>
        /// Insert(map, k, 1f, 2f) binds here; passing three or four floats selects the Vector3 or
        /// Vector4 entry point, so the number of floats decides the vector size.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_Vector2")]
        internal static extern void Insert(PropertyMapHandle map, int key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_Vector3")]
        internal static extern void Insert(PropertyMapHandle map, int key, float x, float y, float z);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert_Vector4")]
        internal static extern void Insert(PropertyMapHandle map, int key, float x, float y, float z, float w);

        /// <summary>
        /// String-key overloads differ from the int-key ones only in the key's type; Insert(map,
        /// name, 1f) binds the InsertStringKey_Float entry point.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_InsertStringKey_Int")]
        internal static extern void Insert(PropertyMapHandle map, string key, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_InsertStringKey_Float")]
        internal static extern void Insert(PropertyMapHandle map, string key, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_InsertStringKey_Value")]
        internal static extern void Insert(PropertyMapHandle map, string key, PropertyValueHandle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_InsertStringKey_Vector2")]
        internal static extern void Insert(PropertyMapHandle map, string key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_InsertStringKey_Vector4")]
        internal static extern void Insert(PropertyMapHandle map, string key, float x, float y, float z, float w);

        /// <summary>
        /// SetValueIntKey offers the same value types as the int-key Insert overloads, each bound
        /// to its own entry point, and overload choice follows the same static-type rules.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey_Int")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey_Bool")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey_Float")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey_String")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey_Value")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, PropertyValueHandle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey_Vector2")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey_Vector4")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, float x, float y, float z, float w);

        /// <summary>
        /// As with Insert, a literal such as 0.5 is a double, which matches none of these
        /// overloads, so it must be written 0.5f.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey_Bool")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey_Float")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey_String")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey_Vector2")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey_Vector4")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, float x, float y, float z, float w);

        /// <summary>
        /// Remove and Find each take either an int key or a string key, and each form is bound to a
        /// separate entry point.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Remove_Int")]
        internal static extern void Remove(PropertyMapHandle map, int key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Remove_String")]
        internal static extern void Remove(PropertyMapHandle map, string key);

        /// <summary>
        /// Returns a raw nint to the found value rather than a PropertyValueHandle, so the caller
        /// decides how to read it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Find_Int")]
        internal static extern nint Find(PropertyMapHandle map, int key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Find_String")]
        internal static extern nint Find(PropertyMapHandle map, string key);

        /// <summary>
        /// Count is uint, so loop with i &lt; Count() rather than i &lt;= Count() - 1, because for
        /// an empty map Count() - 1 wraps to 4294967295.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Count")]
        internal static extern uint Count(PropertyMapHandle map);

        /// <summary>
        /// The returned native string is copied into a managed string, and the marshaller then
        /// frees the native buffer with the allocator behind Marshal.FreeCoTaskMem.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_GetKey")]
        internal static extern string GetKey(PropertyMapHandle map, uint position);

        /// <summary>
        /// Reads the value at the same position GetKey uses, returned as a raw nint.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_GetValue")]
        internal static extern nint GetValue(PropertyMapHandle map, uint position);
    }
}
