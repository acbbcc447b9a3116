using System;
using System.Collections.Generic;

/// <summary>
/// Game events by name, with no argument or one typed argument. An event with no listener is ignored.
/// </summary>
public static class EventManager
{
    private static Dictionary<string, Delegate> m_events = new Dictionary<string, Delegate>();

    public static void StartListening(string eventName, Action listener)
    {
        Add(eventName, listener);
    }

    public static void StartListening<T>(string eventName, Action<T> listener)
    {
        Add(eventName, listener);
    }

    public static void StopListening(string eventName, Action listener)
    {
        Remove(eventName, listener);
    }

    public static void StopListening<T>(string eventName, Action<T> listener)
    {
        Remove(eventName, listener);
    }

    public static void TriggerEvent(string eventName)
    {
        Delegate listeners;
        m_events.TryGetValue(eventName, out listeners);
        (listeners as Action)?.Invoke();
    }

    public static void TriggerEvent<T>(string eventName, T argument)
    {
        Delegate listeners;
        m_events.TryGetValue(eventName, out listeners);
        (listeners as Action<T>)?.Invoke(argument);
    }

    /// <summary>
    /// Drops every listener of every event.
    /// </summary>
    public static void Clean()
    {
        m_events.Clear();
    }

    private static void Add(string eventName, Delegate listener)
    {
        Delegate listeners;
        m_events.TryGetValue(eventName, out listeners);
        m_events[eventName] = Delegate.Combine(listeners, listener);
    }

    private static void Remove(string eventName, Delegate listener)
    {
        Delegate listeners;
        if (m_events.TryGetValue(eventName, out listeners))
        {
            m_events[eventName] = Delegate.Remove(listeners, listener);
        }
    }
}
