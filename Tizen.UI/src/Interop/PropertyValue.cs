/*
 * Binds creation, reading and deletion of a native property value. The constructors build a value
 * from a scalar, a string, vector components, or an existing map, array, rectangle, extents or
 * rotation handle, and each returns a PropertyValueHandle. Readers return their result either
 * through out parameters or into a handle the caller passes in. PropertyValueGetType reports the
 * stored type as an int.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class PropertyValue
    {
        /// <summary>
        /// With one argument, C# picks the int, float or bool overload from the argument's static
        /// type: NewPropertyValue(1) binds the Int entry point and NewPropertyValue(1f) the Float
        /// one.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValue")]
        internal static extern PropertyValueHandle NewPropertyValue();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValue_Int")]
        internal static extern PropertyValueHandle NewPropertyValue(int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValue_Float")]
        internal static extern PropertyValueHandle NewPropertyValue(float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValue_Bool")]
        internal static extern PropertyValueHandle NewPropertyValue(bool value);

        /// <summary>
        /// Given its own name rather than an overload, so callers must use this name to pass a
        /// string.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueString")]
        internal static extern PropertyValueHandle NewPropertyValueString(string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueVector2Componentwise")]
        internal static extern PropertyValueHandle NewPropertyValueVector2Componentwise(float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueVector3Componentwise")]
        internal static extern PropertyValueHandle NewPropertyValueVector3Componentwise(float x, float y, float z);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueVector4Componentwise")]
        internal static extern PropertyValueHandle NewPropertyValueVector4Componentwise(float x, float y, float z, float w);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueMap")]
        internal static extern PropertyValueHandle NewPropertyValueMap(PropertyMapHandle map);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueArray")]
        internal static extern PropertyValueHandle NewPropertyValueArray(PropertyArrayHandle array);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueRect")]
        internal static extern PropertyValueHandle NewPropertyValueRect(RectangleHandle rect);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueExtents")]
        internal static extern PropertyValueHandle NewPropertyValueExtents(ExtentsHandle extents);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_NewPropertyValueQuaternion")]
        internal static extern PropertyValueHandle NewPropertyValueQuaternion(RotationHandle rotation);

        /// <summary>
        /// Both overloads bind the same native entry point, which receives a pointer to a four-byte
        /// slot. The overload the caller picks decides whether those bytes are read back as an int
        /// or as a float.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_PropertyValueGet")]
        internal static extern void PropertyValueGet(PropertyValueHandle value, out int result);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_PropertyValueGet")]
        internal static extern void PropertyValueGet(PropertyValueHandle value, out float result);

        /// <summary>
        /// The out string is read from the native char pointer the call produces and copied into a
        /// managed string, after which the marshaller frees the native buffer.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_GetString")]
        internal static extern void GetString(PropertyValueHandle value, out string result);

        /// <summary>
        /// Returns a bool marshalled as a four-byte integer, and the result goes into a
        /// Vector4Handle the caller supplies, so that handle must exist before the call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_GetVector4")]
        internal static extern bool GetVector4(PropertyValueHandle value, Vector4Handle result);

        /// <summary>
        /// Like GetVector4, the result goes into a handle the caller makes, but no success flag
        /// comes back.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_GetMap")]
        internal static extern void GetMap(PropertyValueHandle value, PropertyMapHandle result);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_GetArray")]
        internal static extern void GetArray(PropertyValueHandle value, PropertyArrayHandle result);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_GetExtents")]
        internal static extern void GetExtents(PropertyValueHandle value, ExtentsHandle result);

        /// <summary>
        /// The stored type comes back as a bare int code.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_PropertyValueGetType")]
        internal static extern int PropertyValueGetType(PropertyValueHandle value);

        /// <summary>
        /// Frees the value by raw pointer, unlike the getters, which take a handle.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyValue_DeletePropertyValue")]
        internal static extern void DeletePropertyValue(nint value);
    }
}
