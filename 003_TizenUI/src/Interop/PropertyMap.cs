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

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, PropertyValueHandle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, float x, float y, float z);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, int key, float x, float y, float z, float w);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, string key, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, string key, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, string key, PropertyValueHandle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, string key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Insert")]
        internal static extern void Insert(PropertyMapHandle map, string key, float x, float y, float z, float w);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, PropertyValueHandle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueIntKey")]
        internal static extern void SetValueIntKey(PropertyMapHandle map, int key, float x, float y, float z, float w);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, float x, float y);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_SetValueStringKey")]
        internal static extern void SetValueStringKey(PropertyMapHandle map, string key, float x, float y, float z, float w);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Remove")]
        internal static extern void Remove(PropertyMapHandle map, int key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Remove")]
        internal static extern void Remove(PropertyMapHandle map, string key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Find")]
        internal static extern nint Find(PropertyMapHandle map, int key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Find")]
        internal static extern nint Find(PropertyMapHandle map, string key);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_Count")]
        internal static extern uint Count(PropertyMapHandle map);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_GetKey")]
        internal static extern string GetKey(PropertyMapHandle map, uint position);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_PropertyMap_GetValue")]
        internal static extern nint GetValue(PropertyMapHandle map, uint position);
    }
}
