/*
 * Keeps named UIAttachable objects on a view and drives their lifecycle. Every insertion calls
 * OnAttached, and every removal or replacement first calls OnDetached on the outgoing object. The
 * state lives in one UIAttachableHolder set on the view as an attached object. The holder keeps a
 * single key and item until a second key arrives, then switches to a dictionary. It is cleared
 * from the view once it would be empty. The three key constants name the slots used by the touch,
 * disabled and sound effect setters.
 */
using System.Runtime.CompilerServices;

namespace Tizen.UI.Components;

public static class UIAttachableManager
{
    public static void Attach(this View view, string key, UIAttachable attachable)
    {
        ArgumentNullException.ThrowIfNull(view);
        ArgumentNullException.ThrowIfNull(attachable);

        // With no holder yet, the first attachable is stored in single form and no dictionary is
        // allocated.
        var holder = view.GetAttached<UIAttachableHolder>();
        if (holder is null)
        {
            view.SetAttached(new UIAttachableHolder(key, attachable));
            attachable.OnAttached(view);
        }
        else
        {
            if (holder.TryGetSingle(out var singleKey, out var singleEffect))
            {
                // For the same key, the same instance is a no-op. A different instance has the old
                // one's OnDetached run before the new one's OnAttached.
                if (singleKey == key)
                {
                    if (ReferenceEquals(singleEffect, attachable))
                    {
                        // It's the same, do nothing.
                    }
                    else
                    {
                        singleEffect!.OnDetached(view);
                        holder.SetSingle(key, attachable);
                        attachable.OnAttached(view);
                    }
                }
                else
                {
                    // A second distinct key converts the holder to a dictionary that holds both
                    // entries.
                    holder.ToMap(key, attachable);
                    attachable.OnAttached(view);
                }
            }
            else if (holder.TryGetMap(out var map))
            {
                if (map.TryGetValue(key, out var mapEffect))
                {
                    if (ReferenceEquals(mapEffect, attachable))
                    {
                        // It's the same, do nothing.
                        return;
                    }
                    else
                    {
                        mapEffect.OnDetached(view);
                    }
                }

                // The indexer covers both a new key and the replacement of an existing one after
                // its OnDetached.
                map[key] = attachable;
                attachable.OnAttached(view);
            }
        }
    }

    public static void Detach(this View view, string key)
    {
        ArgumentNullException.ThrowIfNull(view);
        ArgumentException.ThrowIfNullOrEmpty(key);

        var holder = view.GetAttached<UIAttachableHolder>();
        if (holder is null)
        {
            // Do nothing.
            return;
        }

        if (holder.TryGetSingle(out var singleKey, out var singleEffect))
        {
            // A single-form holder whose key differs is left unchanged.
            if (singleKey == key)
            {
                singleEffect.OnDetached(view);
                view.ClearAttached<UIAttachableHolder>();
            }
        }
        else if (holder.TryGetMap(out var map))
        {
            if (map.TryGetValue(key, out var mapEffect))
            {
                mapEffect.OnDetached(view);
                // The dictionary form is kept while entries remain, even with one left. For
                // example, attach touch and sound, then detach sound: a one-entry map remains, and
                // detaching touch removes the holder.
                map.Remove(key);

                if (map.Count == 0)
                {
                    view.ClearAttached<UIAttachableHolder>();
                }
            }
        }
    }

    public static void ClearAttachables(this View view)
    {
        ArgumentNullException.ThrowIfNull(view);

        var holder = view.GetAttached<UIAttachableHolder>();
        if (holder is null)
        {
            return;
        }

        if (holder.TryGetSingle(out var _, out var singleEffect))
        {
            singleEffect.OnDetached(view);
        }
        else if (holder.TryGetMap(out var map))
        {
            // Each effect is detached before the holder is removed; the map is not modified during
            // the loop.
            foreach (var effect in map.Values)
            {
                effect.OnDetached(view);
            }
        }

        view.ClearAttached<UIAttachableHolder>();
    }

    public static UIAttachable? GetAttachable(this View view, string key)
    {
        ArgumentNullException.ThrowIfNull(view);
        ArgumentException.ThrowIfNullOrEmpty(key);

        var holder = view.GetAttached<UIAttachableHolder>();
        if (holder is null)
        {
            return null;
        }

        // Both forms are tried in turn; a missing holder or key yields null.
        if (holder.TryGetSingle(out var keyMark, out var singleEffect) && keyMark == key)
        {
            return singleEffect;
        }

        if (holder.TryGetMap(out var map) && map.TryGetValue(key, out var effect))
        {
            return effect;
        }

        return null;
    }

    public static readonly string TouchEffectKey = "UITouchEffect";
    public static readonly string DisabledEffectKey = "UIDisabledEffect";
    public static readonly string SoundEffectKey = "UISoundEffect";

    /// <summary>
    /// _item is either a UIAttachable (single form, with its key in _key) or a Dictionary (map
    /// form, with _key null). TryGetSingle and TryGetMap tell the two apart by type test.
    /// </summary>
    private class UIAttachableHolder
    {
        public UIAttachableHolder(string singleKey, UIAttachable singleItem)
        {
            _key = singleKey;
            _item = singleItem;
        }

        public void SetSingle(string singleKey, UIAttachable singleItem)
        {
            _key = singleKey;
            _item = singleItem;
        }

        public void ToMap(string key, UIAttachable item)
        {
            if (_item is not Dictionary<string, UIAttachable> map)
            {
                // The existing pair and the new pair seed a dictionary of capacity 2. _key is
                // cleared because the keys now live in the map.
                map = new Dictionary<string, UIAttachable>(2) { [_key!] = (UIAttachable)_item!, [key] = item };
                _key = null;
                _item = map;
            }
            else
            {
                map.Add(key, item);
            }
        }

        public bool TryGetSingle(out string? key, out UIAttachable single)
        {
            if (_item is UIAttachable singleItem)
            {
                key = _key!;
                single = singleItem;
                return true;
            }

            key = null;
            single = null!;
            return false;
        }

        public bool TryGetMap(out Dictionary<string, UIAttachable> map)
        {
            if (_item is Dictionary<string, UIAttachable> itemMap)
            {
                map = itemMap;
                return true;
            }

            map = null!;
            return false;
        }

        private string? _key;
        private object? _item;
    }
}
