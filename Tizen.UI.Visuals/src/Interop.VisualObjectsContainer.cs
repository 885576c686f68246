/*
 * Declares P/Invoke entry points in libdali2-csharp-binder.so for native visual object containers.
 * VisualObjectContainer creates its native side with VisualObjectsContainerNew, passing its
 * owner's handle and a ContainerRange cast to int. It then calls AddVisualObject and
 * RemoveVisualObject as its list changes.
 */
using System;
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Visuals
{
    internal static partial class Interop
    {
        internal static class VisualObjectsContainer
        {
            /// <summary>
            /// The five range getters return integers from the native side; VisualObjectContainer
            /// does not call them and casts ContainerRange values directly.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_ContainerRangeTypeBackgroundEffectGet")]
            public static extern int ContainerRangeTypeBackgroundEffectGet();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_ContainerRangeTypeBackgroundGet")]
            public static extern int ContainerRangeTypeBackgroundGet();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_ContainerRangeTypeContentGet")]
            public static extern int ContainerRangeTypeContentGet();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_ContainerRangeTypeDecorationGet")]
            public static extern int ContainerRangeTypeDecorationGet();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_ContainerRangeTypeForegroundEffectGet")]
            public static extern int ContainerRangeTypeForegroundEffectGet();

            /// <summary>
            /// Takes no owner or range argument, unlike VisualObjectsContainerNew;
            /// DeleteVisualObjectsContainer takes a raw container pointer.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_new_VisualObjectsContainer__SWIG_0")]
            public static extern nint NewVisualObjectsContainer();

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_delete_VisualObjectsContainer")]
            public static extern void DeleteVisualObjectsContainer(nint container);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_New")]
            public static extern nint VisualObjectsContainerNew(nint view, int rangeType);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_GetOwner")]
            public static extern nint GetOwner(nint container);

            /// <summary>
            /// Returns the range as a plain int rather than a ContainerRange.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_GetContainerRangeType")]
            public static extern int GetContainerRangeType(nint container);

            /// <summary>
            /// The count is unsigned, matching the uint index that GetVisualObjectAt takes.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_GetVisualObjectsCount")]
            public static extern uint GetVisualObjectsCount(nint container);

            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_GetVisualObjectAt")]
            public static extern nint GetVisualObjectAt(nint container, uint index);

            /// <summary>
            /// The bool comes back as one byte (U1); VisualObjectContainer passes it through
            /// CheckException&lt;bool&gt; right after the call.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_AddVisualObject")]
            [return: MarshalAsAttribute(UnmanagedType.U1)]
            public static extern bool AddVisualObject(nint container, nint viewObject);

            /// <summary>
            /// Returns nothing, and VisualObjectContainer calls CheckException() right after it.
            /// </summary>
            [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_VisualObjectsContainer_RemoveVisualObject")]
            public static extern void RemoveVisualObject(nint container, nint viewObject);
        }

    }
}
