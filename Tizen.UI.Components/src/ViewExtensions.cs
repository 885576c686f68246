/*
 * Fluent View helpers built on the other services. When registers state handlers in a per-view
 * WhenHandlers object created on first use. TouchEffect, DisabledEffect and SoundEffect attach or
 * detach one UIAttachable under a fixed UIAttachableManager key. The color setters write the
 * property and also bind the value in TokenManager.ColorTable, and the getters read that token
 * back first. The class also walks the parent chain for navigation, replaces the shadow layer, and
 * keeps the managed _parent link and the native actor tree in step.
 */
using System.Runtime.CompilerServices;
using Tizen.UI.NativeHandle;
using Tizen.UI.Visuals;

namespace Tizen.UI.Components;

public static class ViewExtensions
{
    /// <summary>
    /// The key-less overloads register under string.Empty. UnsetWhen(key) throws on an empty key,
    /// so it cannot target them.
    /// </summary>
    public static TView When<TView>(this TView view, UIStateConstraint constraint, Action<TView, UIStateChangedEventArgs> handler, bool initialExecution = true) where TView : View
    {
        return view.When(string.Empty, constraint, handler, initialExecution);
    }

    public static TView When<TView>(this TView view, string key, UIStateConstraint constraint, Action<TView, UIStateChangedEventArgs> handler, bool initialExecution = true) where TView : View
    {
        ArgumentNullException.ThrowIfNull(handler);

        // WhenHandlers is attached on the first registration and reused afterwards;
        // initialExecution is forwarded to Register unchanged.
        var handlers = view.GetAttached<WhenHandlers>();
        if (handlers == null)
        {
            view.SetAttached(handlers = new());
        }

        handlers.Register(view, key, new WhenHandler<TView>(constraint, handler), initialExecution);

        return view;
    }

    public static TView When<TView>(this TView view, Action<TView, UIStateChangedEventArgs> handler, bool initialExecution = true) where TView : View
    {
        return view.When(string.Empty, handler, initialExecution);
    }

    public static TView When<TView>(this TView view, string key, Action<TView, UIStateChangedEventArgs> handler, bool initialExecution = true) where TView : View
    {
        ArgumentNullException.ThrowIfNull(handler);

        var handlers = view.GetAttached<WhenHandlers>();
        if (handlers == null)
        {
            view.SetAttached(handlers = new());
        }

        // UIStateConstraint.True makes the handler unconditional, unlike the overload that takes a
        // constraint.
        handlers.Register(view, key, new WhenHandler<TView>(UIStateConstraint.True, handler), initialExecution);

        return view;
    }

    public static TView UnsetWhen<TView>(this TView view, Action<TView, UIStateChangedEventArgs> handler) where TView : View
    {
        ArgumentNullException.ThrowIfNull(handler);

        var handlers = view.GetAttached<WhenHandlers>();
        // A view with no registrations has no WhenHandlers, so the call does nothing there.
        handlers?.UnregisterAll(view, handler);

        return view;
    }

    public static TView UnsetWhen<TView>(this TView view, string key) where TView : View
    {
        ArgumentException.ThrowIfNullOrEmpty(key);

        var handlers = view.GetAttached<WhenHandlers>();
        handlers?.UnregisterAll(view, key);

        return view;
    }

    public static TView UnsetWhenIfNotProcessing<TView>(this TView view, string key) where TView : View
    {
        ArgumentException.ThrowIfNullOrEmpty(key);

        // While WhenHandlers.IsProcessingWhen is true this call does nothing, so registrations
        // stay in place.
        if (!WhenHandlers.IsProcessingWhen)
        {
            UnsetWhen(view, key);
        }

        return view;
    }

    public static TView UnsetWhen<TView>(this TView view) where TView : View
    {
        var handlers = view.GetAttached<WhenHandlers>();
        handlers?.Clear(view);

        return view;
    }

    /// <summary>
    /// Sets touch effect of a View.
    /// </summary>
    /// <param name="view">The View instance.</param>
    /// <param name="effect">The effect. If null or <see cref="Tizen.UI.Components.TouchEffect.None"/> is passed, then removes effect.</param>
    /// <exception cref="ArgumentNullException">The view is null.</exception>
    public static TView TouchEffect<TView>(this TView view, UIAttachable? effect) where TView : View
    {
        if (view is null)
        {
            throw new ArgumentNullException(nameof(view));
        }

        // TouchEffect.None counts as removal, compared by reference to the shared instance; the
        // other effect setters treat only null that way.
        if (effect is null || ReferenceEquals(effect, Tizen.UI.Components.TouchEffect.None))
        {
            view.Detach(UIAttachableManager.TouchEffectKey);
        }
        else
        {
            view.Attach(UIAttachableManager.TouchEffectKey, effect);
        }

        return view;
    }

    public static TView DisabledEffect<TView>(this TView view, UIAttachable? effect) where TView : View
    {
        if (view is null)
        {
            throw new ArgumentNullException(nameof(view));
        }

        if (effect is null)
        {
            view.Detach(UIAttachableManager.DisabledEffectKey);
        }
        else
        {
            view.Attach(UIAttachableManager.DisabledEffectKey, effect);
        }

        return view;
    }

    /// <summary>
    /// Sets sound feedback of a View.
    /// </summary>
    /// <param name="view">The View instance.</param>
    /// <param name="effect">The effect. If null is passed, then removes effect.</param>
    /// <exception cref="ArgumentNullException">The view is null.</exception>
    public static TView SoundEffect<TView>(this TView view, UIAttachable? effect) where TView : View
    {
        if (view is null)
        {
            throw new ArgumentNullException(nameof(view));
        }

        if (effect is null)
        {
            view.Detach(UIAttachableManager.SoundEffectKey);
        }
        else
        {
            view.Attach(UIAttachableManager.SoundEffectKey, effect);
        }

        return view;
    }

    public static INavigation? GetRootNavigation<TView>(this TView view) where TView : View
    {
        // The walk starts at the parent, so the view itself is never returned, and it stops at the
        // first ancestor that is not a View.
        var current = view.ParentObject as View;
        INavigation? rootNavigation = null;
        // rootNavigation keeps being overwritten, so the outermost INavigation wins. For a chain
        // view, A(nav), B, C(nav), C is returned, while GetNavigation returns A.
        while (current is not null)
        {
            if (current is INavigation nav)
            {
                rootNavigation = nav;
            }
            current = current.ParentObject as View;
        }
        return rootNavigation;
    }

    public static INavigation? GetNavigation<TView>(this TView view) where TView : View
    {
        var current = view.ParentObject as View;
        while (current is not null)
        {
            if (current is INavigation nav)
            {
                return nav;
            }

            current = current.ParentObject as View;
        }
        return null;
    }

    public static View Color(this View view, Color color)
    {
        // The value is applied now and also bound in the color table together with the setter that
        // applies it.
        view.MultipliedColor = color;

        TokenManager.ColorTable.Bind(view, ViewPropertySetters.Color.Name, ViewPropertySetters.Color.Invoke, color);

        return view;
    }

    public static Color Color(this View view)
    {
        // A token in the color table takes precedence over the live property; otherwise a default
        // MultipliedColor is reported as Transparent.
        if (TokenManager.ColorTable.TryGetToken(view, nameof(View.MultipliedColor), out var token))
        {
            return (Color)token;
        }

        var v = view.MultipliedColor;
        return v.IsDefault ? Tizen.UI.Color.Transparent : v;
    }

    public static View BackgroundColor(this View view, Color backgroundColor)
    {
        view.BackgroundColor = backgroundColor;

        TokenManager.ColorTable.Bind(view, ViewPropertySetters.BackgroundColor.Name, ViewPropertySetters.BackgroundColor.Invoke, backgroundColor);

        return view;
    }

    public static Color BackgroundColor(this View view)
    {
        if (TokenManager.ColorTable.TryGetToken(view, ViewPropertySetters.BackgroundColor.Name, out var token))
        {
            return (Color)token;
        }

        // Unlike the other getters, a default BackgroundColor is returned as it is, not mapped to
        // Transparent.
        return view.BackgroundColor;
    }

    public static View BorderlineColor(this View view, Color borderlineColor)
    {
        view.BorderlineColor = borderlineColor;

        TokenManager.ColorTable.Bind(view, ViewPropertySetters.BorderlineColor.Name, ViewPropertySetters.BorderlineColor.Invoke, borderlineColor);

        return view;
    }

    public static Color BorderlineColor(this View view)
    {
        if (TokenManager.ColorTable.TryGetToken(view, nameof(View.BorderlineColor), out var token))
        {
            return (Color)token;
        }

        var v = view.BorderlineColor;
        return v.IsDefault ? Tizen.UI.Color.Transparent : v;
    }

    public static TView UnderShadow<TView>(this TView view, params VisualObject[] visuals) where TView : View
    {
        // The cast selects the IEnumerable overload, so the params array goes through the same
        // code.
        return view.UnderShadow((IEnumerable<VisualObject>)visuals);
    }

    public static TView UnderShadow<TView>(this TView view, IEnumerable<VisualObject> visuals) where TView : View
    {
        // The shadow layer is cleared first, so null or an empty sequence removes all shadows, and
        // repeated calls replace rather than append.
        view.Visuals().ShadowLayer.Clear();
        if (visuals is not null)
        {
            foreach (var visual in visuals)
            {
                view.Visuals().ShadowLayer.Add(visual);
            }
        }
        return view;
    }

    public static Rect GetScreenBounds<TView>(this TView view) where TView : View
    {
        var position = view.ScreenPosition;
        return new Rect(position.X, position.Y, view.Width, view.Height);
    }

    public static void AttachChild(this View parent, View child)
    {
        // The method returns early when the child already has this parent, so the native Add is
        // not repeated.
        if (child.Parent == parent)
        {
            // already attached
            return;
        }

        // A child still owned elsewhere is detached first, through that owner's Remove or
        // DetachChild.
        if (child.ParentObject is not null)
        {
            child.DetachFromParent();
        }

        // The managed link is set before the native Add, and CheckException runs right after the
        // interop call.
        child._parent = parent;
        Interop.Actor.Add(parent.Handle, child.Handle);
        NativeHandleExtensions.CheckException();
    }

    public static void DetachChild(this View parent, View child)
    {
        child._parent = null;
        Interop.Actor.Remove(parent.Handle, child.Handle);
        NativeHandleExtensions.CheckException();
    }

    public static void DetachFromParent(this View view)
    {
        if (view.ParentObject is null || view.ParentObject.IsDisposed)
        {
            return;
        }

        // An IParentObject parent removes the view itself through Remove, and a plain View parent
        // goes through DetachChild; any other parent type is left untouched.
        if (view.ParentObject is IParentObject composable)
        {
            composable.Remove(view);
        }
        else if (view.ParentObject is View viewParent)
        {
            viewParent.DetachChild(view);
        }
    }
}
