/*
 * Keeps one multicast delegate per event type, which Subscribe and Unsubscribe combine into and
 * out of and Fire invokes with the value.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events by EventManagerType: listeners subscribe, Fire calls them with a value.
/// </summary>
public class EventManager : Singleton<EventManager>
{
    private readonly Dictionary<EventManagerType, Action<object>> _listeners = new Dictionary<EventManagerType, Action<object>>();

    public void Subscribe(EventManagerType type, Action<object> listener)
    {
        Action<object> listeners;
        _listeners.TryGetValue(type, out listeners);
        // A missing type gives null, and null plus listener is the listener alone.
        _listeners[type] = listeners + listener;
    }

    public void Unsubscribe(EventManagerType type, Action<object> listener)
    {
        Action<object> listeners;
        if (_listeners.TryGetValue(type, out listeners))
        {
            _listeners[type] = listeners - listener;
        }
    }

    public void Fire(EventManagerType type, object value = null)
    {
        Action<object> listeners;
        // Removing the last listener leaves a null entry, hence the null check.
        if (_listeners.TryGetValue(type, out listeners) && listeners != null)
        {
            listeners(value);
        }
    }
}
