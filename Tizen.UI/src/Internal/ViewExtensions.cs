/*
 * Extension methods on View that manage renderers and padding by calling native actor functions
 * with the view's handle. GetRendererAt reuses a managed Renderer already tied to the native
 * object, or else transfers the handle into a new owning Renderer. Padding goes through native
 * extents wrapped in a property value.
 */
using Tizen.UI.NativeHandle;
using NativeHandle = Tizen.UI.NativeHandle;

namespace Tizen.UI.Internal;

public static class ViewExtensions
{
    /// <summary>
    /// Gets number of renderers
    /// </summary>
    public static int GetRendererCount(this View view)
    {
        return (int)Interop.Actor.GetRendererCount(view.Handle);
    }

    public static int AddRenderer(this View view, Renderer renderer)
    {
        return (int)Interop.Actor.AddRenderer(view.Handle, renderer.Handle).CheckException();
    }

    public static Renderer GetRendererAt(this View view, int index)
    {
        using NativeHandle.RendererHandle renderer = Interop.Actor.GetRendererAt(view.Handle, (uint)index).CheckException();
        // This lookup returns the existing managed wrapper, if any, so the same native renderer
        // maps to one Renderer object.
        Renderer csRenderer = NObject.GetObjectFromNativeObject(renderer.DangerousGetHandle()) as Renderer;
        if (csRenderer == null)
        {
            csRenderer = new Renderer(renderer.DangerousGetHandle(), true);
            // The new Renderer now owns the handle, so it is marked invalid here to keep the using
            // block from releasing it.
            renderer.SetHandleAsInvalid();
        }
        return csRenderer;
    }

    public static void RemoveRenderer(this View view, Renderer renderer)
    {
        Interop.Actor.RemoveRenderer(view.Handle, renderer.Handle);
        NativeHandle.NativeHandleExtensions.CheckException();
    }

    public static void SetPadding(this View view, Thickness padding)
    {
        // The ushort casts drop any fractional part of each side.
        using var extents = Interop.Extents.NewExtents((ushort)padding.Left, (ushort)padding.Right, (ushort)padding.Top, (ushort)padding.Bottom);
        using var vec4 = Interop.PropertyValue.NewPropertyValueExtents(extents);
        DaliProperty.Set(view, DaliPropertyKey.View.PADDING, vec4);
    }

    public static Thickness GetPadding(this View view)
    {
        // The property value arrives through an out parameter, so it is disposed by hand after its
        // extents are copied.
        DaliProperty.Get(view, DaliPropertyKey.View.PADDING, out PropertyValueHandle vec4);
        using var extents = Interop.Extents.NewExtents();
        Interop.PropertyValue.GetExtents(vec4, extents);
        vec4.Dispose();
        // The getters are read in start, top, end, bottom order for the Thickness constructor.
        return new Thickness(Interop.Extents.StartGet(extents), Interop.Extents.TopGet(extents), Interop.Extents.EndGet(extents), Interop.Extents.BottomGet(extents));
    }
}
