/*
 * Per-view record, attached to the view, of which properties currently take their value from a
 * token. A property set reported outside InvokeWithGuard clears that property's flag, so a direct
 * assignment overrides a token binding. Setters run through InvokeWithGuard keep the flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tizen.UI.Components;

internal class ViewTokenInfo
{
    private readonly HashSet<string> _tokenAppliedProperties = new HashSet<string>();
    private bool _isTokenSetting = false;

    /// <summary>
    /// The subscription is made once, before the type is first used; views without an attached
    /// instance are ignored.
    /// </summary>
    static ViewTokenInfo()
    {
        // Every token property a view writes is reported here, token updates included.
        View.TokenPropertyChanged += (s, e) => e.View.GetAttached<ViewTokenInfo>()?.OnViewPropertySet(e.Name);
    }

    public void SetTokenApplied(string propertyName)
    {
        _tokenAppliedProperties.Add(propertyName);
    }

    public void UnsetTokenApplied(string propertyName)
    {
        _tokenAppliedProperties.Remove(propertyName);
    }

    public bool IsTokenApplied(string propertyName)
    {
        return _tokenAppliedProperties.Contains(propertyName);
    }

    public void InvokeWithGuard<T>(Action<object, T> setter, View view, T value)
    {
        _isTokenSetting = true;
        setter.Invoke(view, value); // Token will be applied here.
        _isTokenSetting = false;
    }

    /// <summary>
    /// Creates and attaches an instance on first use, so later calls return the same object.
    /// </summary>
    public static ViewTokenInfo Ensure(View view)
    {
        var result = view.GetAttached<ViewTokenInfo>();
        if (result == null)
        {
            result = new ViewTokenInfo();
            view.SetAttached(result);
        }
        return result;
    }

    private void OnViewPropertySet(string propertyName)
    {
        if (_isTokenSetting)
        {
            return;
        }

        _tokenAppliedProperties.Remove(propertyName);
    }
}
