/*
 * Resolves named design tokens to values and keeps the views that use them current across theme
 * changes. Lookups try a one-entry cache, then the app's static table, then the theme table. Bind
 * records a per-view setter only for tokens from the theme table, keyed weakly by view, and marks
 * the property as token-applied in the view's ViewTokenInfo. ThemeColorTable reloads colors on
 * each theme change and passes them to Update, which merges them and re-runs each binding whose
 * property is still token-applied.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Tizen.UI.Components;

internal class ThemeColorTable : ThemeTokenTable<Color>
{
    /// <summary>
    /// The theme's color table is loaded once here and again after each ThemeChanged event.
    /// </summary>
    internal ThemeColorTable(IDictionary<string, Color> appTable)
        : base(appTable, UIThemeManager.CurrentThemeLoader.LoadColorTable())
    {
        UIThemeManager.ThemeChanged += (s, e) =>
        {
            Update(UIThemeManager.CurrentThemeLoader.LoadColorTable());
        };
    }
}

internal class ThemeTokenTable<T> : ITokenTable<T>
{
    private readonly IDictionary<string, T> _staticTable;
    private readonly Dictionary<string, T> _themeTable;
    private bool _isUpdating = false;
    /// <summary>
    /// Weak keys let views be collected without being unbound. Each view maps a property name to
    /// the setter and token bound there.
    /// </summary>
    private readonly ConditionalWeakTable<View, Dictionary<string, (Action<object, T> setter, IToken token)>> _bindingViews = new ConditionalWeakTable<View, Dictionary<string, (Action<object, T>, IToken)>>();

    private string _cacheId = string.Empty;
    private T _cacheValue = default!;
    private bool _cacheFromStatic = false;

    internal ThemeTokenTable(IDictionary<string, T> appTable, IDictionary<string, T>? themeTable)
    {
        _staticTable = appTable;
        _themeTable = themeTable == null ? new Dictionary<string, T>() : new Dictionary<string, T>(themeTable);
    }

    public event EventHandler? Updated;

    public bool TryGetValue(string id, out T result)
    {
        if (TryGetCache(id, out result))
        {
            return true;
        }

        if (TryGetValueFromStatic(id, out result))
        {
            return true;
        }

        if (TryGetValueFromDynamic(id, out result))
        {
            return true;
        }

        if (TryGetValueFromFallback(id, out result))
        {
            return true;
        }

        return false;
    }

    public void Bind(View view, string name, Action<object, T> setter, IToken token)
    {
        // Calls made while OnUpdate is applying values are ignored, so the binding table is left
        // unchanged during its enumeration.
        if (_isUpdating) return;
        if (token == null || string.IsNullOrEmpty(token.Id))
        {
            Unbind(view, name);
            return;
        }

        if (!this.TryGetValue(token.Id, out _))
        {
            Log.Info($"{token.Id} is not found.");
            return;
        }

        // TryGetValue has just set the cache flag. A value from the static table does not follow
        // the theme and needs no binding, so if "Primary" exists in both tables, the static one
        // wins and the view is not bound.
        if (IsLastHitFromStatic())
        {
            return;
        }

        var viewTokenInfo = ViewTokenInfo.Ensure(view);
        viewTokenInfo.SetTokenApplied(name);

        _bindingViews.GetOrCreateValue(view)[name] = (setter, token);
    }

    public bool TryGetToken(View target, string propertyName, out IToken token)
    {
        // The property must still be token-applied and the view must hold a binding for it. A
        // direct assignment that cleared the flag hides the token even though the binding remains.
        if (ViewTokenInfo.Ensure(target).IsTokenApplied(propertyName)
            && _bindingViews.TryGetValue(target, out var valueBinds)
            && valueBinds.TryGetValue(propertyName, out var setterTokenPair))
        {
            token = setterTokenPair.token;
            return true;
        }
        token = null!;
        return false;
    }

    public void Update(IDictionary<string, T> table)
    {
        if (table == null) return;

        // Clearing first stops a cached id from returning its value from before the update.
        ClearCache();

        // New names are added and existing ones overwritten, while names absent from the new table
        // keep their old values.
        foreach (var (name, color) in table)
        {
            _themeTable[name] = color;
        }

        OnUpdate();
    }

    private void OnUpdate()
    {
        if (_isUpdating) return;

        _isUpdating = true;
        var disposed = new HashSet<View>();
        var unmatched = new HashSet<string>();

        // Disposed views are collected and removed after the loop rather than during enumeration.
        foreach (var (view, propertySetters) in _bindingViews)
        {
            if (view.IsDisposed || view.IsDisposed)
            {
                disposed.Add(view);
                continue;
            }

            foreach (var (name, (setter, token)) in propertySetters)
            {
                if (TryGetValue(token.Id, out var value))
                {
                    // A false result means the property was set directly after binding, so its
                    // binding is dropped below. A token that no longer resolves stays bound but is
                    // not applied.
                    if (!this.UpdateView(view, name, setter, value))
                    {
                        unmatched.Add(name);
                    }
                }
            }

            foreach (var unmatchedValue in unmatched)
            {
                propertySetters.Remove(unmatchedValue);
            }
            unmatched.Clear();
        }

        foreach (var deadView in disposed)
        {
            _bindingViews.Remove(deadView);
        }

        Updated?.Invoke(null, EventArgs.Empty);
        _isUpdating = false;
    }

    private bool UpdateView(View view, string name, Action<object, T> setter, T value)
    {
        var tokenInfo = ViewTokenInfo.Ensure(view);
        if (tokenInfo.IsTokenApplied(name))
        {
            // The guard stops the token-driven property change from clearing the applied flag.
            tokenInfo.InvokeWithGuard(setter, view, value);
            return true;
        }

        return false;
    }

    private bool TryGetValueFromStatic(string id, out T result)
    {
        if (_staticTable != null && _staticTable.TryGetValue(id, out result))
        {
            SetCache(id, result, true);
            return true;
        }

        result = default!;
        return false;
    }

    private bool TryGetValueFromDynamic(string id, out T result)
    {
        if (_themeTable.TryGetValue(id, out result!))
        {
            SetCache(id, result, false);
            return true;
        }

        result = default!;
        return false;
    }

    private bool TryGetValueFromFallback(string id, out T result)
    {
        result = default!;
        return false;
    }

    private bool TryGetCache(string id, out T value)
    {
        if (_cacheId == id)
        {
            value = _cacheValue;
            return true;
        }

        value = default!;
        return false;
    }

    /// <summary>
    /// Removing a view's last binding also drops the view's entry from the weak table.
    /// </summary>
    public void Unbind(View view, string name)
    {
        if (_bindingViews.TryGetValue(view, out var bindings) && bindings.Remove(name))
        {
            if (bindings.Count == 0)
            {
                _bindingViews.Remove(view);
            }
        }
    }

    private bool IsLastHitFromStatic()
    {
        return _cacheFromStatic;
    }

    private void SetCache(string id, T value, bool cacheFromStatic)
    {
        _cacheId = id;
        _cacheValue = value;
        _cacheFromStatic = cacheFromStatic;
    }

    private void ClearCache()
    {
        // Only the id is reset; the old value and flag stay until the next SetCache overwrites
        // them.
        _cacheId = string.Empty;
    }
}
