namespace Tizen.UI.Components;

public static partial class UIStateManager
{
    /// <summary>
    /// Keeps a state of the view in step with a source: the current value is applied at once, and
    /// every notification of the source applies it again with the device that caused it. A state
    /// connected twice drops its earlier connection. Views that are not a T are left alone.
    /// </summary>
    internal static void ConnectUIStateInternal<T>(this View view, UIState state, UIStateConnectingProperty<T> property)
    {
        if (view is not T target || property?.GetState is null)
        {
            return;
        }

        view.DisconnectUIState(state);

        EventHandler handler = (s, e) => view.UpdateUIState(state, property.GetState(target), GetInputDevice(e));
        property.SetListener?.Invoke(target, handler);
        view.GetAttachedConnectionCleaners()[state] = () => property.UnsetListener?.Invoke(target, handler);

        if (property.GetState(target))
        {
            view.UpdateUIState(state, true, KeyDeviceClass.Unknown);
        }
    }
}
