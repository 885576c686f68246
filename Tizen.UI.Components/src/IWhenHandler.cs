/*
 * Declares an internal handler that is attached to and detached from views, runs on UI state
 * changes, and is matched by its action delegate.
 */
namespace Tizen.UI.Components;

internal interface IWhenHandler
{
    void Register(View view);

    void Unregister(View view);

    bool MatchAction(Delegate action);

    void Execute(object target, UIStateChangedEventArgs e);

    void ExecuteForce(object target, UIStateChangedEventArgs e);
}
