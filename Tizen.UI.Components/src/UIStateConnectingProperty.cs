namespace Tizen.UI.Components;

/// <summary>
/// Describes how a view reports one state: how to read it, and how to subscribe and unsubscribe
/// the handler that is called whenever it may have changed.
/// </summary>
public class UIStateConnectingProperty<T>
{
    public UIStateConnectingProperty()
    {
    }

    public UIStateConnectingProperty(Func<T, bool> getState, Action<T, EventHandler> setListener, Action<T, EventHandler> unsetListener)
    {
        GetState = getState;
        SetListener = setListener;
        UnsetListener = unsetListener;
    }

    public Func<T, bool> GetState { get; init; }

    public Action<T, EventHandler> SetListener { get; init; }

    public Action<T, EventHandler> UnsetListener { get; init; }
}
