/*
 * Declares the native actor calls: tree edits and lookups, renderer attachment, typed property
 * access by integer index, and deletion. Actors travel as raw nint pointers, while lookups return
 * ActorHandle or RendererHandle and vector properties go through Vector2Handle, Vector3Handle or
 * Vector4Handle objects. Each call is bound to its entry point in the binder library the first
 * time it is made.
 */
using System.Runtime.InteropServices;
using Tizen.UI.NativeHandle;

namespace Tizen.UI.Interop
{
    internal static partial class Actor
    {
        /// <summary>
        /// Parent comes first and child second, and Remove takes the same order; both are nint, so
        /// swapped arguments still compile and name the wrong actor as parent.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_Add")]
        internal static extern void Add(nint parent, nint child);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_Remove")]
        internal static extern void Remove(nint parent, nint child);

        /// <summary>
        /// The uint returned here is the type FindChildById takes, so an id read from an actor can
        /// be passed straight to that lookup.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_GetId")]
        internal static extern uint GetId(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_FindChildById")]
        internal static extern ActorHandle FindChildById(nint actor, uint id);

        /// <summary>
        /// The name uses the default string marshalling, which on Unix copies it into a
        /// NUL-terminated UTF-8 buffer that lasts only for the call.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_FindChildByName")]
        internal static extern ActorHandle FindChildByName(nint actor, string name);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_GetLayer")]
        internal static extern ActorHandle GetLayer(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_GetVisiblityChangedActor")]
        internal static extern ActorHandle GetVisiblityChangedActor();

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_OnStage")]
        internal static extern bool OnStage(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_GetHeightForWidth")]
        internal static extern float GetHeightForWidth(nint actor, float width);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_AddRenderer")]
        internal static extern uint AddRenderer(nint actor, nint renderer);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_RemoveRenderer")]
        internal static extern void RemoveRenderer(nint actor, nint renderer);

        /// <summary>
        /// Renderer count and index share the uint type, so a loop counting from 0 up to
        /// GetRendererCount can pass its counter straight to GetRendererAt.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_GetRendererCount")]
        internal static extern uint GetRendererCount(nint actor);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_GetRendererAt")]
        internal static extern RendererHandle GetRendererAt(nint actor, uint index);

        /// <summary>
        /// Each value type has its own setter entry point and each returns bool; the int index is
        /// chosen by the caller, and nothing on the managed side checks that the property at that
        /// index has the matching type. A bool argument or return uses the default marshalling, a
        /// 4-byte integer where nonzero means true.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalSetPropertyFloat")]
        internal static extern bool InternalSetPropertyFloat(nint actor, int index, float value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalSetPropertyInt")]
        internal static extern bool InternalSetPropertyInt(nint actor, int index, int value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalSetPropertyBool")]
        internal static extern bool InternalSetPropertyBool(nint actor, int index, bool value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalSetPropertyString")]
        internal static extern bool InternalSetPropertyString(nint actor, int index, string value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalSetPropertyVector2")]
        internal static extern bool InternalSetPropertyVector2(nint actor, int index, Vector2Handle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalSetPropertyVector3")]
        internal static extern bool InternalSetPropertyVector3(nint actor, int index, Vector3Handle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalSetPropertyVector4")]
        internal static extern bool InternalSetPropertyVector4(nint actor, int index, Vector4Handle value);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalGetPropertyFloat")]
        internal static extern float InternalGetPropertyFloat(nint actor, int index);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalGetPropertyInt")]
        internal static extern int InternalGetPropertyInt(nint actor, int index);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalGetPropertyBool")]
        internal static extern bool InternalGetPropertyBool(nint actor, int index);

        /// <summary>
        /// The marshaller copies the returned native string into a managed string and then frees
        /// the native buffer with the runtime's default release call, so ownership of that buffer
        /// passes to the managed side.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalGetPropertyString")]
        internal static extern string InternalGetPropertyString(nint actor, int index);

        /// <summary>
        /// Vector properties are read into a result object the caller supplies instead of being
        /// returned by value, unlike the scalar getters above; the bool reports the outcome of the
        /// read.
        /// </summary>
        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalRetrievingPropertyVector2")]
        internal static extern bool InternalRetrievingPropertyVector2(nint actor, int index, Vector2Handle result);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalRetrievingPropertyVector3")]
        internal static extern bool InternalRetrievingPropertyVector3(nint actor, int index, Vector3Handle result);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_InternalRetrievingPropertyVector4")]
        internal static extern bool InternalRetrievingPropertyVector4(nint actor, int index, Vector4Handle result);

        [DllImport("libdali2-csharp-binder.so", EntryPoint = "CSharp_Dali_Actor_DeleteActor")]
        internal static extern void DeleteActor(nint actor);
    }
}
