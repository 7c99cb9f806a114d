/*
 * True for a null collection as well as an empty one.
 */
using System.Collections.Generic;

public static class CollectionHelper
{
    public static bool IsNullOrEmpty<T>(ICollection<T> collection)
    {
        return collection == null || collection.Count == 0;
    }
}
