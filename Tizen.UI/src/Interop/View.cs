/*
 * Binds native view operations: creating and deleting a view, clearing its background or render
 * effect, running visual actions, and reading or updating single visual properties addressed by a
 * visual index and a property index. Each call takes the view as a raw nint first argument. There
 * is one InternalUpdate entry point per value type (int, bool, float, string, int pair, string
 * pair), and the caller picks the one that matches the property's type. ResourceReadySignal
 * returns a signal pointer that fits the signal argument of ViewResourceReadySignal.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class View
    {
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_New")]
        internal static extern nint New();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_DeleteView")]
        internal static extern void DeleteView(nint view);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_ClearBackground")]
        internal static extern void ClearBackground(nint view);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_ClearRenderEffect")]
        internal static extern void ClearRenderEffect(nint view);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_SetRenderEffect")]
        internal static extern void SetRenderEffect(nint view, nint effect);

        /// <summary>
        /// Attributes travel as a PropertyValueHandle, and DoActionWithEmptyAttributes is the
        /// variant without that argument.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_DoAction")]
        internal static extern void DoAction(nint view, int visualIndex, int actionId, PropertyValueHandle attributes);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_DoActionWithEmptyAttributes")]
        internal static extern void DoActionWithEmptyAttributes(nint view, int visualIndex, int actionId);

        /// <summary>
        /// The callback is a raw function pointer, so if it was made from a managed delegate, that
        /// delegate must stay referenced for as long as native code may call it.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_DoActionExtension")]
        internal static extern void DoActionExtension(nint view, int visualIndex, int actionId, int callbackId, string keyPath, int type, nint callback);

        /// <summary>
        /// Returns an AnimatablePropertyHandle for the property picked by the two indices, not the
        /// property's current value.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_GetVisualProperty")]
        internal static extern AnimatablePropertyHandle GetVisualProperty(nint view, int visualIndex, int visualPropertyIndex);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_HasKeyInputFocus")]
        internal static extern bool HasKeyInputFocus(nint view);

        /// <summary>
        /// The call reports its outcome as the bool and the value through out. With no MarshalAs,
        /// the bool crosses as a 4-byte integer under default marshalling.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalRetrievingVisualPropertyInt")]
        internal static extern bool InternalRetrievingVisualPropertyInt(nint view, int visualIndex, int visualPropertyIndex, out int value);

        /// <summary>
        /// The Vector4 result goes into a handle the caller supplies rather than being returned, so
        /// the caller creates it first, for example with Vector4.NewVector4.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalRetrievingVisualPropertyVector4")]
        internal static extern bool InternalRetrievingVisualPropertyVector4(nint view, int visualIndex, int visualPropertyIndex, Vector4Handle result);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalUpdateVisualPropertyInt")]
        internal static extern void InternalUpdateVisualPropertyInt(nint view, int visualIndex, int visualPropertyIndex, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalUpdateVisualPropertyBool")]
        internal static extern void InternalUpdateVisualPropertyBool(nint view, int visualIndex, int visualPropertyIndex, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalUpdateVisualPropertyFloat")]
        internal static extern void InternalUpdateVisualPropertyFloat(nint view, int visualIndex, int visualPropertyIndex, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalUpdateVisualPropertyString")]
        internal static extern void InternalUpdateVisualPropertyString(nint view, int visualIndex, int visualPropertyIndex, string value);

        /// <summary>
        /// Pairs are passed as two scalar arguments rather than as a pair object.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalUpdateVisualPropertyIntPair")]
        internal static extern void InternalUpdateVisualPropertyIntPair(nint view, int visualIndex, int visualPropertyIndex, int first, int second);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_InternalUpdateVisualPropertyStringPair")]
        internal static extern void InternalUpdateVisualPropertyStringPair(nint view, int visualIndex, int visualPropertyIndex, string first, string second);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_View_ResourceReadySignal")]
        internal static extern nint ResourceReadySignal(nint view);
    }
}
