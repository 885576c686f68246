/*
 * Pairs a UI-state constraint with an action and subscribes it to a view's state changes through
 * UIStateManager. On each change the constraint is tested, and the action runs only if it matches
 * and the sender is of type T.
 */
using System;

namespace Tizen.UI.Components;

internal class WhenHandler<T> : IWhenHandler
    where T : View
{
    private readonly UIStateConstraint _constraint;
    private readonly Action<T, UIStateChangedEventArgs> _action;

    public WhenHandler(UIStateConstraint constraint, Action<T, UIStateChangedEventArgs> action)
    {
        _constraint = constraint;
        _action = action;
    }

    public void Register(View view)
    {
        UIStateManager.AddStateChangedEventHandler(view, OnUIStateChanged);
    }

    public void Unregister(View view)
    {
        UIStateManager.RemoveStateChangedEventHandler(view, OnUIStateChanged);
    }

    public bool MatchAction(Delegate action)
    {
        // Target and method are compared rather than delegate identity, so a new delegate created
        // again from the same method still matches.
        return _action.Target == action.Target && _action.Method == action.Method;
    }

    public void Execute(object? target, UIStateChangedEventArgs e)
    {
        if (_constraint.Match(e))
        {
            ExecuteForce(target, e);
        }
    }

    public void ExecuteForce(object? target, UIStateChangedEventArgs e)
    {
        if (target is T t)
        {
            WhenHandlers.HandlingCount += 1;
            _action(t, e);
            WhenHandlers.HandlingCount -= 1;
        }
    }

    private void OnUIStateChanged(object? sender, UIStateChangedEventArgs e)
    {
        Execute(sender, e);
    }
}
