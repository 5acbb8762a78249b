using System;
using System.Collections.Generic;

namespace dordetec
{
    /// <summary>
    /// Global event bus keyed by event name (the names are listed in Events.cs). A listener takes
    /// 0 to 4 arguments; an event is triggered with the same argument types its listeners take.
    /// Triggering an event that has no listener does nothing. Listeners run in the order they were
    /// added, on the thread that triggers.
    /// </summary>
    public static class EventDispatcher
    {
        private static Dictionary<string, Delegate> Listeners_ = new Dictionary<string, Delegate>();

        public static void AddEventListener(string eventType, Action handler) { Add(eventType, handler); }
        public static void AddEventListener<T>(string eventType, Action<T> handler) { Add(eventType, handler); }
        public static void AddEventListener<T, U>(string eventType, Action<T, U> handler) { Add(eventType, handler); }
        public static void AddEventListener<T, U, V>(string eventType, Action<T, U, V> handler) { Add(eventType, handler); }
        public static void AddEventListener<T, U, V, W>(string eventType, Action<T, U, V, W> handler) { Add(eventType, handler); }

        public static void RemoveEventListener(string eventType, Action handler) { Remove(eventType, handler); }
        public static void RemoveEventListener<T>(string eventType, Action<T> handler) { Remove(eventType, handler); }
        public static void RemoveEventListener<T, U>(string eventType, Action<T, U> handler) { Remove(eventType, handler); }
        public static void RemoveEventListener<T, U, V>(string eventType, Action<T, U, V> handler) { Remove(eventType, handler); }
        public static void RemoveEventListener<T, U, V, W>(string eventType, Action<T, U, V, W> handler) { Remove(eventType, handler); }

        public static void TriggerEvent(string eventType)
        {
            Action handler = Get<Action>(eventType);
            if (handler != null) handler();
        }
        public static void TriggerEvent<T>(string eventType, T arg1)
        {
            Action<T> handler = Get<Action<T>>(eventType);
            if (handler != null) handler(arg1);
        }
        public static void TriggerEvent<T, U>(string eventType, T arg1, U arg2)
        {
            Action<T, U> handler = Get<Action<T, U>>(eventType);
            if (handler != null) handler(arg1, arg2);
        }
        public static void TriggerEvent<T, U, V>(string eventType, T arg1, U arg2, V arg3)
        {
            Action<T, U, V> handler = Get<Action<T, U, V>>(eventType);
            if (handler != null) handler(arg1, arg2, arg3);
        }
        public static void TriggerEvent<T, U, V, W>(string eventType, T arg1, U arg2, V arg3, W arg4)
        {
            Action<T, U, V, W> handler = Get<Action<T, U, V, W>>(eventType);
            if (handler != null) handler(arg1, arg2, arg3, arg4);
        }

        // A listener whose argument types differ from those already listening is refused.
        private static void Add(string eventType, Delegate handler)
        {
            Delegate listeners;
            Listeners_.TryGetValue(eventType, out listeners);
            if (listeners != null && listeners.GetType() != handler.GetType())
            {
                GameLog.LogError("Event " + eventType + ": listener " + handler.GetType() + " does not match " + listeners.GetType());
                return;
            }
            Listeners_[eventType] = Delegate.Combine(listeners, handler);
        }

        private static void Remove(string eventType, Delegate handler)
        {
            Delegate listeners;
            if (!Listeners_.TryGetValue(eventType, out listeners))
            {
                return;
            }
            listeners = Delegate.Remove(listeners, handler);
            if (listeners == null)
            {
                Listeners_.Remove(eventType);
            }
            else
            {
                Listeners_[eventType] = listeners;
            }
        }

        // The listeners of the event as the trigger's delegate type, or null when there are none
        // or they take other arguments.
        private static T Get<T>(string eventType) where T : class
        {
            Delegate listeners;
            Listeners_.TryGetValue(eventType, out listeners);
            T handler = listeners as T;
            if (listeners != null && handler == null)
            {
                GameLog.LogError("Event " + eventType + " triggered as " + typeof(T) + " but its listeners are " + listeners.GetType());
            }
            return handler;
        }
    }
}
