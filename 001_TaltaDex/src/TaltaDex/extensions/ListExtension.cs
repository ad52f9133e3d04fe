/*
 * Adds an item to a list only when it isn't null. Values of non-nullable value types are always
 * added.
 */
using System.Collections.Generic;

namespace TaltaDex.extensions
{
    public static class ListExtension
    {
        public static void AddIfNotNull<T>(this List<T> list, T item)
        {
            if (item != null)
            {
                list.Add(item);
            }
        }
    }
}
