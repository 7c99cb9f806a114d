using System.Collections.Generic;

/// <summary>
/// The values that a copier hands on, by key.
/// </summary>
public class DataSource : Dictionary<string, object>
{
    public void AddData(string key, object value)
    {
        this[key] = value;
    }
}
