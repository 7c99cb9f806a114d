/// <summary>
/// Names the app's events and wraps one for delivery: AppEvent carries the type, and
/// AppEvent&lt;T&gt; adds a payload.
/// </summary>
public enum AppEventType
{
    UseBrain, ClickBrain, InputDeviceExpand, InputDeviceCollapse, FreeHintLoaded, FreeHintRewarded, FreeHintClosed
}

public class AppEvent
{
    public AppEventType Type;

    public AppEvent(AppEventType type)
    {
        Type = type;
    }
}

public class AppEvent<T> : AppEvent
{
    public T Data;

    public AppEvent(AppEventType type, T data) : base(type)
    {
        Data = data;
    }
}
