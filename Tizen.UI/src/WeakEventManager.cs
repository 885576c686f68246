using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Tizen.UI
{
    /// <summary>
    /// Keeps event handlers by event name without keeping their targets alive. HandleEvent calls
    /// the live handlers added under the same name and drops those whose target was collected.
    /// Subscribe, unsubscribe and raise must use the same name (the event's own name, which
    /// CallerMemberName gives inside an event accessor).
    /// </summary>
    public class WeakEventManager
    {
        private readonly Dictionary<string, List<Subscription>> _eventHandlers = new Dictionary<string, List<Subscription>>();

        public void AddEventHandler(EventHandler handler, [CallerMemberName] string eventName = "")
        {
            AddEventHandler(eventName, handler);
        }

        public void AddEventHandler<TEventArgs>(EventHandler<TEventArgs> handler, [CallerMemberName] string eventName = "")
        {
            AddEventHandler(eventName, handler);
        }

        public void RemoveEventHandler(EventHandler handler, [CallerMemberName] string eventName = "")
        {
            RemoveEventHandler(eventName, handler);
        }

        public void RemoveEventHandler<TEventArgs>(EventHandler<TEventArgs> handler, [CallerMemberName] string eventName = "")
        {
            RemoveEventHandler(eventName, handler);
        }

        /// <summary>
        /// Calls every live handler added under eventName, in the order they were added.
        /// </summary>
        public void HandleEvent(object sender, object args, string eventName)
        {
            var toRaise = new List<(object target, MethodInfo method)>();
            lock (_eventHandlers)
            {
                if (!_eventHandlers.TryGetValue(eventName, out var subscriptions))
                {
                    return;
                }

                for (int i = subscriptions.Count - 1; i >= 0; i--)
                {
                    var subscription = subscriptions[i];
                    // A static handler has no target to lose.
                    if (subscription.Subscriber == null)
                    {
                        toRaise.Insert(0, (null, subscription.Handler));
                    }
                    else if (subscription.Subscriber.TryGetTarget(out var target))
                    {
                        toRaise.Insert(0, (target, subscription.Handler));
                    }
                    else
                    {
                        subscriptions.RemoveAt(i);
                    }
                }
            }

            // Called outside the lock, so a handler may add or remove handlers.
            foreach (var (target, method) in toRaise)
            {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, new[] { sender, args }, null);
            }
        }

        private void AddEventHandler(string eventName, Delegate handler)
        {
            ArgumentNullException.ThrowIfNull(handler);
            ArgumentException.ThrowIfNullOrEmpty(eventName);

            lock (_eventHandlers)
            {
                if (!_eventHandlers.TryGetValue(eventName, out var subscriptions))
                {
                    subscriptions = _eventHandlers[eventName] = new List<Subscription>();
                }

                foreach (var single in handler.GetInvocationList())
                {
                    var subscriber = single.Target == null ? null : new WeakReference<object>(single.Target);
                    subscriptions.Add(new Subscription(subscriber, single.Method));
                }
            }
        }

        private void RemoveEventHandler(string eventName, Delegate handler)
        {
            ArgumentNullException.ThrowIfNull(handler);

            lock (_eventHandlers)
            {
                if (!_eventHandlers.TryGetValue(eventName, out var subscriptions))
                {
                    return;
                }

                foreach (var single in handler.GetInvocationList())
                {
                    // Removes the last matching subscription, as removing from a delegate does.
                    for (int i = subscriptions.Count - 1; i >= 0; i--)
                    {
                        var subscription = subscriptions[i];
                        object target = null;
                        if (subscription.Handler == single.Method &&
                            (subscription.Subscriber == null || subscription.Subscriber.TryGetTarget(out target)) &&
                            target == single.Target)
                        {
                            subscriptions.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        private record struct Subscription(WeakReference<object> Subscriber, MethodInfo Handler);
    }
}
