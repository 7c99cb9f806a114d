using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Calls the listener's method of the given name, private ones too, with the AppEvent. Every
/// caller passes false as the last argument, and nothing here reads it.
/// </summary>
public class EventDispatcher
{
    private readonly List<(AppEventType type, string methodName, object target)> listeners = new();

    public void AddEventListener(AppEventType type, string methodName, object target, bool flag)
    {
        listeners.Add((type, methodName, target));
    }

    public void RemoveEventListener(AppEventType type, string methodName, object target, bool flag)
    {
        listeners.Remove((type, methodName, target));
    }

    public void DispatchEvent(AppEventType type)
    {
        Deliver(new AppEvent(type));
    }

    public void DispatchEvent<T>(AppEventType type, T data)
    {
        Deliver(new AppEvent<T>(type, data));
    }

    private void Deliver(AppEvent evt)
    {
        foreach (var listener in listeners.FindAll(x => x.type == evt.Type))
        {
            var method = listener.target.GetType().GetMethod(listener.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method.Invoke(listener.target, new object[] { evt });
        }
    }
}
