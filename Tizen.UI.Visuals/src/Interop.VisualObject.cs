/*
 * Declares P/Invoke entry points in libdali2-csharp-binder.so for native visual objects. Each
 * method takes the raw visual object pointer first and passes its other arguments straight
 * through. RoundedVisualMap's DirectUpdate methods call UpdateVisualPropertyMap with a property
 * map that they build and dispose themselves.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Visuals
{
    internal static partial class Interop
    {
        internal static class VisualObject
        {
            /// <summary>
            /// Returns a raw native pointer; nothing here wraps or releases it.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_New")]
            public static extern nint VisualObjectNew();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_GetContainer")]
            public static extern nint GetContainer(nint visualObject);

            /// <summary>
            /// This overload and the next bind the same native entry point, one taking a
            /// PropertyMapHandle and the other a raw map pointer.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_CreateVisual")]
            public static extern void CreateVisual(nint visualObject, Tizen.UI.NativeHandle.PropertyMapHandle propertyMap);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_CreateVisual")]
            public static extern void CreateVisual(nint visualObject, nint propertyMap);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_RetrieveVisualPropertyMap")]
            public static extern void RetrieveVisualPropertyMap(nint visualObject, nint propertyMap);

            /// <summary>
            /// Binds the DoAction_UpdatePropertyMap entry under a shorter managed name;
            /// RoundedVisualMap passes maps holding a single setting, or radius plus policy.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_DoAction_UpdatePropertyMap")]
            public static extern void UpdateVisualPropertyMap(nint visualObject, Tizen.UI.NativeHandle.PropertyMapHandle propertyMap);

            /// <summary>
            /// Both DoAction methods take an integer action id; the second adds one integer value
            /// for that action.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_DoActionWithEmptyAttributes")]
            public static extern void DoActionWithEmptyAttributes(nint visualObject, int actionId);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_DoActionWithSingleIntAttributes")]
            public static extern void DoActionWithSingleIntAttributes(nint visualObject, int actionId, int actionValue);

            /// <summary>
            /// Sibling order is an unsigned integer both ways, so a negative order cannot be
            /// passed.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_SetSiblingOrder")]
            public static extern void SetSiblingOrder(nint visualObject, uint siblingOrder);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_GetSiblingOrder")]
            public static extern uint GetSiblingOrder(nint visualObject);

            /// <summary>
            /// The managed name Detach binds the DetachFromContainer entry point.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_DetachFromContainer")]
            public static extern void Detach(nint visualObject);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_Raise")]
            public static extern void Raise(nint visualObject);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_Lower")]
            public static extern void Lower(nint visualObject);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_RaiseToTop")]
            public static extern void RaiseToTop(nint visualObject);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_LowerToBottom")]
            public static extern void LowerToBottom(nint visualObject);

            /// <summary>
            /// RaiseAbove and LowerBelow take a second raw visual object pointer as the target.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_RaiseAbove")]
            public static extern void RaiseAbove(nint visualObject, nint target);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObject_LowerBelow")]
            public static extern void LowerBelow(nint visualObject, nint target);
        }

    }
}
