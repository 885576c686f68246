using System.Runtime.CompilerServices;

namespace Tizen.UI
{
    /// <summary>
    /// Keeps the event handler made for an observer action, so the same handler can later be
    /// found by the action and removed from the event.
    /// </summary>
    public static class EventHandlerHelper
    {
        // Weak on the key: an entry lives as long as its action does.
        private static readonly ConditionalWeakTable<Action, Delegate> s_handlers = new();

        /// <summary>
        /// Stores <paramref name="handler"/> for <paramref name="key"/> and returns it. If a handler
        /// of this type is already stored for the key, that one is returned instead, so adding the
        /// same action to several views subscribes one handler that each view can remove.
        /// </summary>
        public static T Set<T>(T handler, Action key) where T : Delegate
        {
            if (s_handlers.TryGetValue(key, out var stored) && stored is T existing)
            {
                return existing;
            }
            s_handlers.AddOrUpdate(key, handler);
            return handler;
        }

        /// <summary>
        /// The handler stored for <paramref name="key"/>, or null if none of this type is.
        /// </summary>
        public static T Get<T>(Action key) where T : Delegate
        {
            return s_handlers.TryGetValue(key, out var stored) ? stored as T : null;
        }
    }
}
