/*
 * Adds an item to a list, skipping it when it is null.
 */
namespace System.Collections.Generic
{
    public static class IListExtensions
    {
        public static void AddIfNotNull<T>(this IList<T> list, T item)
        {
            if (item == null) return;
            list.Add(item);
        }
    }
}
