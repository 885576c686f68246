namespace Tizen.UI.Components;

/// <summary>
/// The When handlers of one view, kept in registration order with their keys. A handler
/// registered under a key replaces the handlers already under that key; the empty key only adds.
/// </summary>
internal class WhenHandlers
{
    private readonly List<(string Key, IWhenHandler Handler)> _handlers = new();

    /// <summary>
    /// Number of When actions running now, counted across all views.
    /// </summary>
    public static int HandlingCount { get; set; }

    public static bool IsProcessingWhen => HandlingCount > 0;

    /// <summary>
    /// With initialExecution the action runs once at once, for the current state and without its
    /// constraint, so the view starts out styled for the state it is in.
    /// </summary>
    public void Register(View view, string key, IWhenHandler handler, bool initialExecution)
    {
        if (!string.IsNullOrEmpty(key))
        {
            UnregisterAll(view, key);
        }

        _handlers.Add((key ?? string.Empty, handler));
        handler.Register(view);

        if (initialExecution)
        {
            var state = view.GetState();
            handler.ExecuteForce(view, new UIStateChangedEventArgs { Previous = state, Current = state });
        }
    }

    public void UnregisterAll(View view, Delegate action)
    {
        Unregister(view, entry => entry.Handler.MatchAction(action));
    }

    public void UnregisterAll(View view, string key)
    {
        Unregister(view, entry => entry.Key == key);
    }

    public void Clear(View view)
    {
        Unregister(view, _ => true);
    }

    private void Unregister(View view, Predicate<(string Key, IWhenHandler Handler)> match)
    {
        for (int i = _handlers.Count - 1; i >= 0; i--)
        {
            if (match(_handlers[i]))
            {
                _handlers[i].Handler.Unregister(view);
                _handlers.RemoveAt(i);
            }
        }
    }
}
